-- Product classes (DAL.DClassInfo). Columns are written with the alias c, since a bare name would mean
-- the parameter. RETURN_VALUE is the SQL Server stand-in's convention for a procedure's return status
-- (MariaDB procedures have no RETURN): an OUT parameter of that name that the caller does not send.

DROP PROCEDURE IF EXISTS USP_InsertClass;
DELIMITER $$
-- Adds the class, counts it in its parent's Child and returns the new id.
CREATE PROCEDURE USP_InsertClass(
    IN ClassName VARCHAR(100),
    IN ParentId INT,
    IN Depth INT,
    IN RootId INT,
    IN Readme VARCHAR(100),
    IN Child INT,
    IN Intro VARCHAR(500),
    IN Orderid INT,
    OUT RETURN_VALUE INT)
BEGIN
    INSERT INTO TB_MC_Class (ClassName, ParentId, Depth, RootId, Readme, Child, Intro, OrderId)
    VALUES (ClassName, IFNULL(ParentId, 0), IFNULL(Depth, 0), IFNULL(RootId, 0), Readme, IFNULL(Child, 0), Intro, IFNULL(Orderid, 0));
    SET RETURN_VALUE = LAST_INSERT_ID();
    UPDATE TB_MC_Class c SET c.Child = c.Child + 1 WHERE c.ID = ParentId;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_UpdateClass;
DELIMITER $$
CREATE PROCEDURE USP_UpdateClass(
    IN ClassName VARCHAR(100),
    IN ParentId INT,
    IN Depth INT,
    IN RootId INT,
    IN Readme VARCHAR(100),
    IN Child INT,
    IN Intro VARCHAR(500),
    IN Orderid INT,
    IN id INT)
BEGIN
    UPDATE TB_MC_Class c
    SET c.ClassName = ClassName, c.ParentId = ParentId, c.Depth = Depth, c.RootId = RootId, c.Readme = Readme,
        c.Child = Child, c.Intro = Intro, c.OrderId = Orderid
    WHERE c.ID = id;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_DelClass;
DELIMITER $$
-- Refuses (an error) while the class has subclasses or products; otherwise deletes it and takes it off
-- its parent's Child.
CREATE PROCEDURE USP_DelClass(IN id INT)
BEGIN
    DECLARE parent INT;
    IF EXISTS (SELECT 1 FROM TB_MC_Class c WHERE c.ParentId = id)
        OR EXISTS (SELECT 1 FROM TB_MC_Product p WHERE p.classid = id) THEN
        SIGNAL SQLSTATE '45000' SET MESSAGE_TEXT = 'The class has subclasses or products and cannot be deleted.';
    END IF;
    SELECT c.ParentId INTO parent FROM TB_MC_Class c WHERE c.ID = id;
    DELETE c FROM TB_MC_Class c WHERE c.ID = id;
    UPDATE TB_MC_Class c SET c.Child = c.Child - 1 WHERE c.ID = parent AND c.Child > 0;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_AllClass;
DELIMITER $$
-- One page (10 rows) of SELECT <fldName> FROM TB_MC_Class WHERE 1=1 <strCondition>, by OrderId, ID;
-- sql_s gives the page's SQL.
CREATE PROCEDURE USP_AllClass(
    IN fldName VARCHAR(500),
    IN page INT,
    IN strCondition VARCHAR(1000),
    OUT pageCount INT,
    OUT Counts INT,
    OUT sql_s VARCHAR(1000))
BEGIN
    CALL USP_PagedSelect('TB_MC_Class', fldName, page, strCondition, 'OrderId, ID', pageCount, Counts, sql_s);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_AllClassByFiter;
DELIMITER $$
-- SELECT <rfile> FROM TB_MC_Class WHERE 1=1 <filter>, by OrderId, ID.
CREATE PROCEDURE USP_AllClassByFiter(
    IN rfile VARCHAR(4000),
    IN filter VARCHAR(4000))
BEGIN
    SET @usp_sql = CONCAT('SELECT ', rfile, ' FROM TB_MC_Class WHERE 1=1 ', IFNULL(filter, ''), ' ORDER BY OrderId, ID');
    PREPARE usp_stmt FROM @usp_sql;
    EXECUTE usp_stmt;
    DEALLOCATE PREPARE usp_stmt;
END$$
DELIMITER ;
