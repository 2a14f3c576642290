-- Shared by USP_AllAdmin and USP_AllClass: one page of a dynamic select.
-- SELECT <fldName> FROM <tbName> WHERE 1=1 <strCondition> ORDER BY <orderBy>, 10 rows a page
-- (page 1 is the first; below 1 counts as 1). pageCount and Counts give the number of pages and rows,
-- sql_s the page's SQL.

DROP PROCEDURE IF EXISTS USP_PagedSelect;
DELIMITER $$
CREATE PROCEDURE USP_PagedSelect(
    IN tbName VARCHAR(100),
    IN fldName VARCHAR(4000),
    IN page INT,
    IN strCondition VARCHAR(4000),
    IN orderBy VARCHAR(200),
    OUT pageCount INT,
    OUT Counts INT,
    OUT sql_s VARCHAR(4000))
BEGIN
    DECLARE pageSize INT DEFAULT 10;
    SET @usp_sql = CONCAT('SELECT COUNT(*) INTO @usp_counts FROM ', tbName, ' WHERE 1=1 ', IFNULL(strCondition, ''));
    PREPARE usp_stmt FROM @usp_sql;
    EXECUTE usp_stmt;
    DEALLOCATE PREPARE usp_stmt;
    SET Counts = @usp_counts;
    SET pageCount = CEILING(Counts / pageSize);
    IF page IS NULL OR page < 1 THEN
        SET page = 1;
    END IF;
    SET sql_s = CONCAT('SELECT ', fldName, ' FROM ', tbName, ' WHERE 1=1 ', IFNULL(strCondition, ''),
        ' ORDER BY ', orderBy, ' LIMIT ', (page - 1) * pageSize, ', ', pageSize);
    SET @usp_sql = sql_s;
    PREPARE usp_stmt FROM @usp_sql;
    EXECUTE usp_stmt;
    DEALLOCATE PREPARE usp_stmt;
END$$
DELIMITER ;
