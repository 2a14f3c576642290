-- Database B (COMM.ZenderenConfig.ConnectionStringDE, Initial Catalog test4): the tables behind the
-- DAL's stored procedures, in MariaDB's dialect. Served to SqlClient by the SQL Server stand-in
-- (stubs/SqlServer), which runs each procedure call as the MariaDB procedure of the same name.

CREATE TABLE IF NOT EXISTS TB_MC_Admin (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    Userid VARCHAR(50) NOT NULL,
    UserName VARCHAR(50) NULL,
    UserPwd VARCHAR(50) NULL,
    UserState INT NOT NULL DEFAULT 1,
    Roleid INT NOT NULL DEFAULT 0
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS TB_MC_Class (
    ID INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    ClassName VARCHAR(100) NOT NULL,
    ParentId INT NOT NULL DEFAULT 0,
    Depth INT NOT NULL DEFAULT 0,
    RootId INT NOT NULL DEFAULT 0,
    OrderId INT NOT NULL DEFAULT 0,
    Readme VARCHAR(100) NULL,
    -- the number of subclasses: USP_InsertClass and USP_DelClass keep it
    Child INT NOT NULL DEFAULT 0,
    Intro VARCHAR(500) NULL
) DEFAULT CHARSET = utf8mb4;

CREATE TABLE IF NOT EXISTS TB_MC_Member (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    UserName VARCHAR(100) NOT NULL UNIQUE,
    -- compared case-sensitively
    UserPwd VARCHAR(100) COLLATE utf8mb4_bin NOT NULL,
    Roleid INT NULL,
    Intro VARCHAR(1000) NULL,
    logo VARCHAR(50) NULL,
    UserState INT NULL,
    Classid INT NULL,
    Mobile VARCHAR(100) NULL,
    Email VARCHAR(200) NULL,
    Address VARCHAR(200) NULL,
    Phone VARCHAR(100) NULL,
    QQ VARCHAR(50) NULL,
    Msn VARCHAR(50) NULL,
    Sex INT NULL,
    BirthDay DATETIME NULL,
    ZipCode VARCHAR(50) NULL,
    Fax VARCHAR(50) NULL,
    Oline TINYINT(1) NULL,
    Regtime DATETIME NULL,
    LastLogintime DATETIME NULL,
    LastLoginIp VARCHAR(50) NULL,
    Areid INT NULL
) DEFAULT CHARSET = utf8mb4;

-- The Jet product columns. ishtml is a number (0/1), as DProduct reads it (compared with "0").
CREATE TABLE IF NOT EXISTS TB_MC_Product (
    id INT NOT NULL AUTO_INCREMENT PRIMARY KEY,
    productname VARCHAR(255) NULL,
    classid INT NULL,
    price DECIMAL(18, 2) NULL,
    state INT NULL,
    stock INT NULL,
    brand INT NULL,
    img_logo VARCHAR(255) NULL,
    img_big VARCHAR(255) NULL,
    intro TEXT NULL,
    content LONGTEXT NULL,
    adddate DATETIME NULL,
    clickcount INT NULL,
    buycount INT NULL,
    username INT NULL,
    point DECIMAL(18, 2) NULL,
    ishtml INT NULL,
    url VARCHAR(255) NULL,
    intromore TEXT NULL
) DEFAULT CHARSET = utf8mb4;

-- Sample products (DProduct has no procedure that adds any).
INSERT INTO TB_MC_Product (id, productname, classid, price, state, stock, brand, img_logo, img_big, intro, content,
    adddate, clickcount, buycount, username, point, ishtml, url, intromore)
VALUES
    (1, '示例商品', 10, 99.50, 1, 20, 1, '/upload/1s.jpg', '/upload/1.jpg', 'intro 1', 'content 1',
     '2010-05-01 10:00:00', 3, 7, 1, 9.5, 0, NULL, NULL),
    (2, 'Sample product', 102, 12.00, 1, 5, 1, NULL, NULL, NULL, NULL,
     '2010-05-02 11:30:00', 0, NULL, 1, 0, 1, '/html/2.html', NULL);
