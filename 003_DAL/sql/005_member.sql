-- Members (DAL.DMember). Columns are written with the alias m, since a bare name would mean the
-- parameter.

DROP PROCEDURE IF EXISTS USP_CheckUser;
DELIMITER $$
-- The member row when name and password match (no row otherwise); records the login's ip and time.
CREATE PROCEDURE USP_CheckUser(
    IN username VARCHAR(100),
    IN userpwd VARCHAR(100),
    IN loginip VARCHAR(100))
BEGIN
    UPDATE TB_MC_Member m SET m.LastLoginIp = loginip, m.LastLogintime = NOW()
    WHERE m.UserName = username AND m.UserPwd = userpwd;
    SELECT m.* FROM TB_MC_Member m WHERE m.UserName = username AND m.UserPwd = userpwd;
END$$
DELIMITER ;

DROP PROCEDURE IF EXISTS CreateUser;
DELIMITER $$
-- retvalue: the new id, or 0 when the user name is taken (nothing is added).
CREATE PROCEDURE CreateUser(
    IN UserName VARCHAR(100),
    IN UserPwd VARCHAR(100),
    IN Roleid INT,
    IN Intro VARCHAR(1000),
    IN logo VARCHAR(50),
    IN UserState INT,
    IN Classid INT,
    IN Mobile VARCHAR(100),
    IN Email VARCHAR(200),
    IN Address VARCHAR(200),
    IN Phone VARCHAR(100),
    IN QQ VARCHAR(50),
    IN Msn VARCHAR(50),
    IN Sex INT,
    IN BirthDay DATETIME,
    IN ZipCode VARCHAR(50),
    IN Fax VARCHAR(50),
    IN Oline TINYINT(1),
    IN Regtime DATETIME,
    IN LastLogintime DATETIME,
    IN LastLoginIp VARCHAR(50),
    IN Areid INT,
    OUT retvalue VARCHAR(100))
BEGIN
    IF EXISTS (SELECT 1 FROM TB_MC_Member m WHERE m.UserName = UserName) THEN
        SET retvalue = '0';
    ELSE
        INSERT INTO TB_MC_Member (UserName, UserPwd, Roleid, Intro, logo, UserState, Classid, Mobile, Email, Address,
            Phone, QQ, Msn, Sex, BirthDay, ZipCode, Fax, Oline, Regtime, LastLogintime, LastLoginIp, Areid)
        VALUES (UserName, UserPwd, Roleid, Intro, logo, UserState, Classid, Mobile, Email, Address,
            Phone, QQ, Msn, Sex, BirthDay, ZipCode, Fax, Oline, Regtime, LastLogintime, LastLoginIp, Areid);
        SET retvalue = LAST_INSERT_ID();
    END IF;
END$$
DELIMITER ;
