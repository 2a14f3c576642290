-- Any table (DAL.DProduct): SELECT <rfile> FROM <TBName> WHERE 1=1 <filter>.

DROP PROCEDURE IF EXISTS USP_AllInfoByFiter;
DELIMITER $$
CREATE PROCEDURE USP_AllInfoByFiter(
    IN rfile VARCHAR(4000),
    IN filter VARCHAR(4000),
    IN TBName VARCHAR(100))
BEGIN
    SET @usp_sql = CONCAT('SELECT ', rfile, ' FROM `', REPLACE(TBName, '`', ''), '` WHERE 1=1 ', IFNULL(filter, ''));
    PREPARE usp_stmt FROM @usp_sql;
    EXECUTE usp_stmt;
    DEALLOCATE PREPARE usp_stmt;
END$$
DELIMITER ;
