-- Administrators (DAL.DAdmin). Parameters keep the DAL's names; inside the bodies the table's columns
-- are written with the alias a, since a bare name would mean the parameter.

DROP PROCEDURE IF EXISTS USP_InsertAdmin;
DELIMITER $$
-- retvalue: the new id, or 0 when the Userid is taken (nothing is added).
CREATE PROCEDURE USP_InsertAdmin(
    IN Userid VARCHAR(50),
    IN UserName VARCHAR(50),
    IN UserState INT,
    IN Roleid INT,
    OUT retvalue INT)
BEGIN
    IF EXISTS (SELECT 1 FROM TB_MC_Admin a WHERE a.Userid = Userid) THEN
        SET retvalue = 0;
    ELSE
        INSERT INTO TB_MC_Admin (Userid, UserName, UserState, Roleid) VALUES (Userid, UserName, UserState, Roleid);
        SET retvalue = LAST_INSERT_ID();
    END IF;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_UpdateAdmin;
DELIMITER $$
CREATE PROCEDURE USP_UpdateAdmin(
    IN Userid VARCHAR(50),
    IN UserName VARCHAR(50),
    IN UserState INT,
    IN Roleid INT,
    IN Id INT)
BEGIN
    UPDATE TB_MC_Admin a
    SET a.Userid = Userid, a.UserName = UserName, a.UserState = UserState, a.Roleid = Roleid
    WHERE a.id = Id;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_DelAdmin;
DELIMITER $$
CREATE PROCEDURE USP_DelAdmin(IN id INT)
BEGIN
    DELETE a FROM TB_MC_Admin a WHERE a.id = id;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_AllAdmin;
DELIMITER $$
-- One page (10 rows) of SELECT <fldName> FROM TB_MC_Admin WHERE 1=1 <strCondition>, by id.
CREATE PROCEDURE USP_AllAdmin(
    IN fldName VARCHAR(500),
    IN page INT,
    IN strCondition VARCHAR(1000),
    OUT pageCount INT,
    OUT Counts INT)
BEGIN
    CALL USP_PagedSelect('TB_MC_Admin', fldName, page, strCondition, 'id', pageCount, Counts, @usp_sql_s);
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS USP_AllAdminByFiter;
DELIMITER $$
-- SELECT <rfile> FROM TB_MC_Admin WHERE 1=1 <filter>, by id.
CREATE PROCEDURE USP_AllAdminByFiter(
    IN rfile VARCHAR(4000),
    IN filter VARCHAR(4000))
BEGIN
    SET @usp_sql = CONCAT('SELECT ', rfile, ' FROM TB_MC_Admin WHERE 1=1 ', IFNULL(filter, ''), ' ORDER BY id');
    PREPARE usp_stmt FROM @usp_sql;
    EXECUTE usp_stmt;
    DEALLOCATE PREPARE usp_stmt;
END$$
DELIMITER ;
