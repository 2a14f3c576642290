-- Ads and articles (MAdModels, MArticleModels). Load after 1-schema.sql:
--   sqlite3 App_Data/mcshop.mdb < 2-ads-articles.sql
-- Same conventions as 1-schema.sql: text COLLATE NOCASE, dates as ISO text, numbers default 0.

PRAGMA foreign_keys = OFF;
BEGIN TRANSACTION;

-- 广告: fixed slots, edited but never added by the back office (MAdModels).
-- Flag: 1 shown, 2 hidden (MODEL.MAD).
CREATE TABLE tb_mc_ad (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    Adname TEXT COLLATE NOCASE,
    Adurl TEXT COLLATE NOCASE,
    Adpic TEXT COLLATE NOCASE,
    Flag INTEGER DEFAULT 0,
    Adtitle TEXT COLLATE NOCASE
);

-- 文章: Classid is a tb_mc_class id (10 announcements, 11 news, 12 specials, help pages under 102).
CREATE TABLE tb_mc_article (
    ID INTEGER PRIMARY KEY AUTOINCREMENT,
    [Name] TEXT COLLATE NOCASE,
    Classid INTEGER DEFAULT 0,
    Content TEXT COLLATE NOCASE,
    Flag INTEGER DEFAULT 0,
    Istj INTEGER DEFAULT 0,
    AddDate TEXT COLLATE NOCASE
);

-- Article classes beside 10 (announcements): 11 news, 12 specials, kept out of the product
-- navigation like 10.
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (11, '新闻资讯', 0, 0, 0, 0, '', 0, '新闻资讯', 1, '');
INSERT INTO tb_mc_class (ID, ClassName, ParentId, Depth, RootId, OrderId, Readme, Child, Intro, issystem, logo) VALUES (12, '特惠活动', 0, 0, 0, 0, '', 0, '特惠活动', 1, '');

-- Ad slots: 1-4 home slides, 5 home middle banner, 6 home middle text link, 7 list page top,
-- 23 member centre, 100 + class id the banner of each top-level product class (1 and 3).
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (1, '首页轮换1', '/index/list?id=1', '/upload/ad/index1.jpg', 1, '服装新品');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (2, '首页轮换2', '/index/list?id=3', '/upload/ad/index2.jpg', 1, '数码热卖');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (3, '首页轮换3', '/index/views?productid=3', '/upload/ad/index3.jpg', 1, '智能手机');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (4, '首页轮换4', '/index/newscenter?id=12', '/upload/ad/index4.jpg', 1, '特惠活动');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (5, '首页中部广告', '/index/list?action=new', '/upload/ad/mid.jpg', 1, '新品上架');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (6, '首页中部文字广告', '/index/newscenter?id=12', '', 1, '本周特惠，全场包邮');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (7, '列表页顶部广告', '/index/list?action=tejia', '/upload/ad/list.jpg', 1, '特卖商品');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (23, '会员中心广告', '/index/list?action=new', '/upload/ad/member.jpg', 1, '会员专享');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (101, '服装分类广告', '/index/list?id=1', '/upload/ad/class1.jpg', 1, '服装');
INSERT INTO tb_mc_ad (ID, Adname, Adurl, Adpic, Flag, Adtitle) VALUES (103, '数码分类广告', '/index/list?id=3', '/upload/ad/class3.jpg', 1, '数码');

-- Articles: announcements (10), news (11), specials (12), and the help page 104 (购物流程).
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (1, '商城开业公告', 10, '本商城正式开业，欢迎选购。', 1, 1, '2011-05-01 09:00:00');
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (2, '五一假期发货安排', 10, '假期期间订单顺延发货。', 1, 0, '2011-05-02 09:00:00');
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (3, '会员积分规则调整', 10, '每消费1元积1分。', 1, 0, '2011-05-03 09:00:00');
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (4, '春季新品上架', 11, '春季服装新品已经上架。', 1, 1, '2011-05-04 09:00:00');
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (5, '智能手机选购指南', 11, '如何挑选适合自己的手机。', 1, 0, '2011-05-05 09:00:00');
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (6, '男装满200减30', 12, '活动期间男装满200元减30元。', 1, 1, '2011-05-06 09:00:00');
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (7, '手机配件买一送一', 12, '手机保护壳买一送一。', 1, 0, '2011-05-07 09:00:00');
INSERT INTO tb_mc_article (ID, [Name], Classid, Content, Flag, Istj, AddDate) VALUES (8, '购物流程', 104, '选购商品，加入购物车，填写收货信息，提交订单并付款。', 1, 0, '2011-05-08 09:00:00');

COMMIT;
