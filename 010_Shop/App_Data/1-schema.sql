-- mcshop.mdb: the shop's Access database as SQLite, read through the Jet stand-in (stubs/OleDb).
-- Load: sqlite3 App_Data/mcshop.mdb < 1-schema.sql   (2-ads-articles.sql adds the ad and article tables)
--
-- Declared types are chosen for Mono.Data.Sqlite, which maps them to .NET types when reading:
--   INTEGER  -> Int64 (Jet Long)          CURRENCY / NUMERIC -> Decimal (Jet Currency)
--   BOOLEAN  -> Boolean, reads "True"/"False" (Jet Yes/No; the code writes the literals True/False)
--   TEXT     -> String; dates too (the code writes DateTime.ToString() text and reads it back
--               with Convert.ToDateTime; a DATETIME column would make the reader parse it itself)
-- Text columns are COLLATE NOCASE, as Jet compares text without case.
-- Numeric columns default to 0 and text columns to NULL, since several inserts name only a few columns.

PRAGMA foreign_keys = OFF;
BEGIN TRANSACTION;

-- 后台管理员 (ManageUser)
CREATE TABLE tb_mc_admin (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    userid TEXT COLLATE NOCASE,
    userpwd TEXT COLLATE NOCASE,
    userName TEXT COLLATE NOCASE,
    userState TEXT COLLATE NOCASE,
    roleid INTEGER DEFAULT 0
);

-- 品牌 (MBrandMModels)
CREATE TABLE tb_mc_brand (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT COLLATE NOCASE,
    Content TEXT COLLATE NOCASE,
    Img_Logo TEXT COLLATE NOCASE,
    Img_LogoB TEXT COLLATE NOCASE,
    Intro TEXT COLLATE NOCASE
);

-- 分类: product, article and help classes in one tree (MClassModels)
CREATE TABLE tb_mc_class (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ClassName TEXT COLLATE NOCASE,
    ParentId INTEGER DEFAULT 0,
    Depth INTEGER DEFAULT 0,
    RootId INTEGER DEFAULT 0,
    OrderId INTEGER DEFAULT 0,
    Readme TEXT COLLATE NOCASE,
    Child INTEGER DEFAULT 0,
    Intro TEXT COLLATE NOCASE,
    issystem INTEGER NOT NULL DEFAULT 0,
    logo TEXT COLLATE NOCASE
);

-- 网站设置 (MConfigMModels; "Falag" is spelled as the code reads it)
CREATE TABLE tb_mc_config (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT COLLATE NOCASE,
    [Value] TEXT COLLATE NOCASE,
    Falag INTEGER DEFAULT 0,
    Classid INTEGER DEFAULT 0,
    Content TEXT COLLATE NOCASE,
    Img_Logo TEXT COLLATE NOCASE,
    Img_LogoB TEXT COLLATE NOCASE,
    Intro TEXT COLLATE NOCASE
);

-- 配送方式 (MShipMModels)
CREATE TABLE tb_mc_ems (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT COLLATE NOCASE,
    Price CURRENCY DEFAULT 0,
    Intro TEXT COLLATE NOCASE,
    Flag BOOLEAN DEFAULT 0
);

-- 收藏: one row per member, fav is a comma-separated list of product ids (MCartModels)
CREATE TABLE tb_mc_fav (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    userid INTEGER DEFAULT 0,
    fav TEXT COLLATE NOCASE
);

-- 留言 (MMsgModels; "addDtate" is spelled as the code writes it)
CREATE TABLE tb_mc_msg (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    userid INTEGER DEFAULT 0,
    content TEXT COLLATE NOCASE,
    addDtate TEXT COLLATE NOCASE
);

-- 后台菜单 (MScriptServicesModels.DTree; the console loads the children of node 1)
CREATE TABLE tb_mc_nav (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    parentid INTEGER DEFAULT 0,
    title TEXT COLLATE NOCASE,
    leaf BOOLEAN DEFAULT 0,
    iconCls TEXT COLLATE NOCASE,
    [number] INTEGER DEFAULT 0,
    url TEXT COLLATE NOCASE
);

-- 订单 (MOrderModels)
CREATE TABLE tb_mc_order (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    OrderNum TEXT COLLATE NOCASE,
    UserId INTEGER DEFAULT 0,
    OrderTime TEXT COLLATE NOCASE,
    State INTEGER DEFAULT 0,
    Price CURRENCY DEFAULT 0,
    Point INTEGER DEFAULT 0,
    Paytype INTEGER DEFAULT 0,
    RecName TEXT COLLATE NOCASE,
    RecAddress TEXT COLLATE NOCASE,
    RecZip TEXT COLLATE NOCASE,
    RecTel TEXT COLLATE NOCASE,
    RecMobile TEXT COLLATE NOCASE,
    RecArieid INTEGER DEFAULT 0,
    Intro TEXT COLLATE NOCASE,
    EmsType INTEGER DEFAULT 0,
    EmsState INTEGER DEFAULT 0,
    EmsNo TEXT COLLATE NOCASE,
    EmsIntro TEXT COLLATE NOCASE
);

-- 订单商品 (MOrderModels.CreateOrderMore; ProductMoreInfo holds "size{$yc$}color")
CREATE TABLE tb_mc_ordermore (
    Id INTEGER PRIMARY KEY AUTOINCREMENT,
    OrderId INTEGER DEFAULT 0,
    Productid INTEGER DEFAULT 0,
    OrderTime TEXT COLLATE NOCASE,
    SessionId TEXT COLLATE NOCASE,
    Price CURRENCY DEFAULT 0,
    [Count] INTEGER DEFAULT 0,
    Intro TEXT COLLATE NOCASE,
    Point INTEGER DEFAULT 0,
    Content TEXT COLLATE NOCASE,
    ProductMoreInfo TEXT COLLATE NOCASE
);

-- 支付方式 (MPayMModels)
CREATE TABLE tb_mc_pay (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT COLLATE NOCASE,
    PayUserName TEXT COLLATE NOCASE,
    PayPass TEXT COLLATE NOCASE,
    PayKey TEXT COLLATE NOCASE,
    PayKeyMore TEXT COLLATE NOCASE,
    Intro TEXT COLLATE NOCASE,
    Flag BOOLEAN DEFAULT 0
);

-- 商品 (ProductModels; UserName is a number, Img_Big comma-separated image URLs)
CREATE TABLE tb_mc_product (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    ProductName TEXT COLLATE NOCASE,
    ClassId INTEGER DEFAULT 0,
    Price CURRENCY DEFAULT 0,
    State INTEGER DEFAULT 0,
    Stock INTEGER DEFAULT 0,
    Brand INTEGER DEFAULT 0,
    Img_Logo TEXT COLLATE NOCASE,
    Img_Big TEXT COLLATE NOCASE,
    Intro TEXT COLLATE NOCASE,
    Content TEXT COLLATE NOCASE,
    AddDate TEXT COLLATE NOCASE,
    ClickCount INTEGER DEFAULT 0,
    BuyCount INTEGER DEFAULT 0,
    UserName INTEGER DEFAULT 0,
    Point NUMERIC DEFAULT 0,
    IsHtml BOOLEAN DEFAULT 0,
    Url TEXT COLLATE NOCASE,
    IntroMore TEXT COLLATE NOCASE
);

-- 短信: a single row, updated without WHERE (MemberModels.SetSmsPass)
CREATE TABLE tb_mc_sms (
    id INTEGER PRIMARY KEY AUTOINCREMENT,
    smspass TEXT COLLATE NOCASE
);

-- 会员 (MemberModels)
CREATE TABLE tb_mc_user (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    UserName TEXT COLLATE NOCASE,
    UserPwd TEXT COLLATE NOCASE,
    Roleid INTEGER DEFAULT 0,
    Intro TEXT COLLATE NOCASE,
    Logo TEXT COLLATE NOCASE,
    UserState INTEGER DEFAULT 0,
    ClassId INTEGER DEFAULT 0,
    Mobile TEXT COLLATE NOCASE,
    Email TEXT COLLATE NOCASE,
    Address TEXT COLLATE NOCASE,
    Phone TEXT COLLATE NOCASE,
    QQ TEXT COLLATE NOCASE,
    MSN TEXT COLLATE NOCASE,
    Sex INTEGER DEFAULT 0,
    BirthDay TEXT COLLATE NOCASE,
    ZipCode TEXT COLLATE NOCASE,
    Fax TEXT COLLATE NOCASE,
    Oline BOOLEAN DEFAULT 0,
    Regtime TEXT COLLATE NOCASE,
    LastLogintime TEXT COLLATE NOCASE,
    LastLoginIp TEXT COLLATE NOCASE,
    Areid INTEGER DEFAULT 0,
    [Name] TEXT COLLATE NOCASE,
    point INTEGER DEFAULT 0,
    UserPwdQuestion TEXT COLLATE NOCASE,
    UserPwdPwd TEXT COLLATE NOCASE
);

-- Rows the code assumes ------------------------------------------------------------------

-- The back-office login compares Username and userpwd.
INSERT INTO tb_mc_admin (id, userid, userpwd, userName, userState, roleid) VALUES (1, 'admin', 'admin', 'admin', '1', 1);

-- Admin menu: node 1 is the root; the console asks for parentid=1, then for each folder's id.
-- Its pages are the ManageMC3System views. Higher [number] comes first.
INSERT INTO tb_mc_nav (id, parentid, title, leaf, iconCls, [number], url) VALUES (1, 0, '管理菜单', False, 'folder', 0, '');
INSERT INTO tb_mc_nav (id, parentid, title, leaf, iconCls, [number], url) VALUES (2, 1, '后台首页', True, 'home', 40, '/managemc3system/homepage');
INSERT INTO tb_mc_nav (id, parentid, title, leaf, iconCls, [number], url) VALUES (3, 1, '系统管理', False, 'folder', 30, '');
INSERT INTO tb_mc_nav (id, parentid, title, leaf, iconCls, [number], url) VALUES (4, 3, '管理员', True, 'user', 20, '/managemc3system/userinfo');
INSERT INTO tb_mc_nav (id, parentid, title, leaf, iconCls, [number], url) VALUES (5, 3, '短信设置', True, 'sms', 10, '/managemc3system/sms');
INSERT INTO tb_mc_nav (id, parentid, title, leaf, iconCls, [number], url) VALUES (6, 1, '发布', True, 'pub', 20, '/managemc3system/pub');
INSERT INTO tb_mc_nav (id, parentid, title, leaf, iconCls, [number], url) VALUES (7, 1, '友情链接', True, 'link', 10, '/managemc3system/link');

-- Settings can only be edited, never added, so every row is here. Id 2 gets a credit line
-- appended on save; ids 16 and 5 are the SMS passport and corporation id (GetSmsPassInfo).
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (1, '网站名称', 'MC Shop', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (2, '网站关键字', 'shop', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (3, '网站描述', 'MC Shop', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (4, '网站地址', 'http://localhost/', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (5, '短信企业ID', 'corp1', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (6, '联系电话', '010-00000000', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (7, '联系邮箱', 'shop@example.com', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (8, '联系地址', '', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (9, '邮编', '', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (10, '备案号', '', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (11, '客服QQ', '', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (12, '版权信息', 'MC Shop', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (13, '积分比例', '1', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (14, '运费说明', '', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (15, '统计代码', '', 0, 0);
INSERT INTO tb_mc_config (ID, [Name], [Value], Falag, Classid) VALUES (16, '短信通行证', 'passport1', 0, 0);

INSERT INTO tb_mc_sms (id, smspass) VALUES (1, 'smspass1');

-- Classes. 10 holds the announcement articles; 102 is the help centre (sections under it,
-- pages under those). issystem=1 keeps both out of the product navigation and undeletable.
-- Depth: 0 at the top, parent's depth + 1 below (MClassModels.GetDepth).
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (1, '服装', 0, 0, 0, 0, '', 0, '服装', 0, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (2, '男装', 1, 1, 0, 0, '', 0, '男装', 0, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (3, '数码', 0, 0, 0, 0, '', 0, '数码', 0, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (4, '手机', 3, 1, 0, 0, '', 0, '手机', 0, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (10, '网站公告', 0, 0, 0, 0, '', 0, '网站公告', 1, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (102, '帮助中心', 0, 0, 0, 0, '', 0, '帮助中心', 1, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (103, '购物指南', 102, 1, 0, 0, '', 0, '购物指南', 0, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (104, '购物流程', 103, 2, 0, 0, '', 0, '购物流程', 0, '');

INSERT INTO tb_mc_brand (ID, [Name], Content, Img_Logo, Img_LogoB, Intro) VALUES (1, 'MC', 'MC', '/upload/brand/mc.jpg', '/upload/brand/mc_b.jpg', 'MC');

-- Products: dates as ISO text (Convert.ToDateTime reads it in any culture), IsHtml False.
INSERT INTO tb_mc_product (ID, ProductName, ClassId, Price, State, Stock, Brand, Img_Logo, Img_Big, Intro, Content, AddDate, ClickCount, BuyCount, UserName, Point, IsHtml, Url, IntroMore)
    VALUES (1, '男士衬衫', 2, 99, 1, 100, 1, '/upload/product/1a.jpg', '/upload/product/1a.jpg,/upload/product/1b.jpg', '纯棉衬衫', '纯棉衬衫', '2011-05-03 14:02:11', 0, 5, 0, 10, False, '', '');
INSERT INTO tb_mc_product (ID, ProductName, ClassId, Price, State, Stock, Brand, Img_Logo, Img_Big, Intro, Content, AddDate, ClickCount, BuyCount, UserName, Point, IsHtml, Url, IntroMore)
    VALUES (2, '男士夹克', 2, 299.5, 1, 50, 1, '/upload/product/2a.jpg', '/upload/product/2a.jpg,/upload/product/2b.jpg', '休闲夹克', '休闲夹克', '2011-05-04 10:00:00', 0, 3, 0, 30, False, '', '');
INSERT INTO tb_mc_product (ID, ProductName, ClassId, Price, State, Stock, Brand, Img_Logo, Img_Big, Intro, Content, AddDate, ClickCount, BuyCount, UserName, Point, IsHtml, Url, IntroMore)
    VALUES (3, '智能手机', 4, 1999, 1, 20, 1, '/upload/product/3a.jpg', '/upload/product/3a.jpg,/upload/product/3b.jpg', '智能手机', '智能手机', '2011-05-05 09:30:00', 0, 8, 0, 200, False, '', '');
INSERT INTO tb_mc_product (ID, ProductName, ClassId, Price, State, Stock, Brand, Img_Logo, Img_Big, Intro, Content, AddDate, ClickCount, BuyCount, UserName, Point, IsHtml, Url, IntroMore)
    VALUES (4, '手机保护壳', 4, 19.9, 1, 500, 1, '/upload/product/4a.jpg', '/upload/product/4a.jpg,/upload/product/4b.jpg', '保护壳', '保护壳', '2011-05-06 16:45:00', 0, 1, 0, 2, False, '', '');

INSERT INTO tb_mc_pay (ID, [Name], PayUserName, PayPass, PayKey, PayKeyMore, Intro, Flag) VALUES (1, '网上支付', 'payuser', 'paypass', 'paykey', '', '在线支付', True);
INSERT INTO tb_mc_pay (ID, [Name], PayUserName, PayPass, PayKey, PayKeyMore, Intro, Flag) VALUES (2, '银行转账', '', '', '', '', '银行转账', True);

INSERT INTO tb_mc_ems (ID, [Name], Price, Intro, Flag) VALUES (1, '普通快递', 10, '3-5天送达', True);
INSERT INTO tb_mc_ems (ID, [Name], Price, Intro, Flag) VALUES (2, 'EMS', 20, '1-3天送达', True);

COMMIT;
