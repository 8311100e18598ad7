-- Content rows the public pages and the back office read at start: the site channels (top menu; channel 7
-- holds the offers the home page tabs list), the help centre (help/ opens help category 1; the footer lists the
-- help categories and their entries), a few articles, the home page focus pictures and their code template,
-- friend links, the shopping-site directory, the enum lists the pages read by group id (2 couriers, 3 weight
-- units, 4 tracking phrases, 5 shopping sites) and the stored default template.
-- Bodies are stored HTML-encoded, article bodies with their page marks, as the editors write them.

-- Site channels (module majcms). CType: 0 list, 1 channel, 2 external link, 3 single page.
INSERT INTO [Symevik_Category] ([Module],[CategoryId],[CategoryName],[ShortName],[Title],[LinkUrl],[CType],[ModelId],[ParentId],[ParentPath],[StaticPath],[SubCount],[Children],[Depth],[LastIs],[Description],[MetaKey],[MetaDesc],[PageSize],[DisplayInTop],[DisplayInSide],[DisplayInBottom],[DisplayInParent],[DiscplayInNav],[SortId],[Message]) VALUES
('majcms',1,'首页','首页','首页','/',2,0,0,'0','',0,'',1,1,'','','',12,1,0,0,0,1,1,''),
('majcms',2,'新闻中心','新闻','新闻中心','',0,1,0,'0','news',1,'4',1,0,'网站新闻与行业动态','新闻,资讯','网站新闻与行业动态',12,1,1,0,1,1,2,''),
('majcms',3,'网站公告','公告','网站公告','',0,1,0,'0','notice',0,'',1,1,'网站公告','公告','网站公告',12,1,1,0,1,1,3,''),
('majcms',4,'行业资讯','资讯','行业资讯','',0,1,2,'0,2','industry',0,'',2,1,'海外购物行业资讯','资讯','海外购物行业资讯',12,0,1,0,1,1,1,''),
('majcms',5,'关于我们','关于','关于我们','',3,0,0,'0','about',0,'',1,1,'关于本站','关于我们','关于本站',12,1,0,1,0,1,6,'&lt;p&gt;我们是一家提供海外代购与转运服务的网站，帮助您购买世界各地的商品并安全送达。&lt;/p&gt;'),
('majcms',6,'海外购物','购物','海外购物网站','/mall_list.aspx',2,0,0,'0','mall',0,'',1,1,'常用海外购物网站','','',12,1,0,0,0,1,5,''),
('majcms',7,'优惠活动','优惠','优惠活动','',0,1,0,'0','discount',0,'',1,1,'最新优惠活动','优惠,折扣','最新优惠活动',12,1,1,0,1,1,4,'');

-- Help centre (module majhelp): categories at the top, entries below them.
INSERT INTO [Symevik_Category] ([Module],[CategoryId],[CategoryName],[Title],[LinkUrl],[CType],[ModelId],[ParentId],[ParentPath],[SubCount],[Children],[Depth],[LastIs],[Description],[PageSize],[DisplayInTop],[DisplayInSide],[DisplayInBottom],[DisplayInParent],[DiscplayInNav],[SortId],[Message]) VALUES
('majhelp',1,'新手上路','新手上路','',0,0,0,'0',2,'5,6',1,0,'第一次使用本站',12,1,1,1,1,1,1,'&lt;p&gt;欢迎来到帮助中心。第一次使用本站时，请先注册会员，再按购物流程提交订单。&lt;/p&gt;'),
('majhelp',2,'配送方式','配送方式','',0,0,0,'0',1,'7',1,0,'包裹如何送达',12,1,1,1,1,1,2,'&lt;p&gt;我们提供多条国际运输线路，运费按线路与重量计算。&lt;/p&gt;'),
('majhelp',3,'支付方式','支付方式','',0,0,0,'0',1,'8',1,0,'如何付款',12,1,1,1,1,1,3,'&lt;p&gt;支持账户余额与在线支付。&lt;/p&gt;'),
('majhelp',4,'售后服务','售后服务','',0,0,0,'0',1,'9',1,0,'退换与投诉',12,1,1,1,1,1,4,'&lt;p&gt;收到包裹后如有问题，请在七天内联系客服。&lt;/p&gt;'),
('majhelp',5,'注册新用户','注册新用户','',0,0,1,'0,1',0,'',2,1,'',12,1,1,1,1,1,1,'&lt;p&gt;点击页面顶部的“注册”，填写用户名、密码与电子邮箱即可完成注册。&lt;/p&gt;'),
('majhelp',6,'购物流程','购物流程','',0,0,1,'0,1',0,'',2,1,'',12,1,1,1,1,1,2,'&lt;p&gt;在海外网站下单并填写您的仓库地址，包裹入库后在用户中心提交发货即可。&lt;/p&gt;'),
('majhelp',7,'运费说明','运费说明','',0,0,2,'0,2',0,'',2,1,'',12,1,1,1,1,1,1,'&lt;p&gt;运费按包裹实际重量与所选线路的价格计算。&lt;/p&gt;'),
('majhelp',8,'账户充值','账户充值','',0,0,3,'0,3',0,'',2,1,'',12,1,1,1,1,1,1,'&lt;p&gt;在用户中心选择在线充值，付款成功后金额即时到账。&lt;/p&gt;'),
('majhelp',9,'退换货政策','退换货政策','',0,0,4,'0,4',0,'',2,1,'',12,1,1,1,1,1,1,'&lt;p&gt;商品存在质量问题时，可在签收后七天内申请退换。&lt;/p&gt;');

-- Articles (ModelId 1), published (StatusId 99).
INSERT INTO [Symevik_Content] ([CntId],[CategoryId],[ModelId],[Title],[AddUser],[AddUserName],[AddTime],[UpTime],[StatusId],[Elite],[AllowReply],[ParentPath],[Description],[Message],[Author],[MetaKey],[MetaDesc]) VALUES
(1,2,1,'网站正式上线',1,'admin','2024-01-01 09:00:00','2024-01-01 09:00:00',99,1,0,'0','本站正式上线，为您提供海外代购与转运服务。','[title=0][/title][page=0]&lt;p&gt;本站正式上线，为您提供海外代购与转运服务。注册会员即可获得专属仓库地址。&lt;/p&gt;[/page]','admin','上线','网站正式上线'),
(2,4,1,'海外购物常见问题',1,'admin','2024-01-05 10:00:00','2024-01-05 10:00:00',99,0,0,'0,2','关于海外购物的几个常见问题。','[title=0]常见问题[/title][page=0]&lt;p&gt;海外购物时请确认商品尺码与电压规格。&lt;/p&gt;[/page]','admin','海外购物','海外购物常见问题'),
(3,3,1,'春节期间服务安排',1,'admin','2024-01-20 08:30:00','2024-01-20 08:30:00',99,0,0,'0','春节期间仓库正常收货。','[title=0][/title][page=0]&lt;p&gt;春节期间仓库正常收货，发货时间顺延。&lt;/p&gt;[/page]','admin','公告','春节期间服务安排'),
(4,7,1,'新用户首单运费九折',1,'admin','2024-02-01 09:00:00','2024-02-01 09:00:00',99,1,0,'0','新注册用户第一笔转运订单运费九折。','[title=0][/title][page=0]&lt;p&gt;活动期间新注册用户第一笔转运订单运费九折。&lt;/p&gt;[/page]','admin','优惠','新用户首单运费九折');

-- Home page focus pictures and the template that publishes them to config/focus/.
INSERT INTO [Symevik_FocusAd] ([FocusId],[CategoryId],[CityId],[Title],[Description],[ImgUrl],[Thumb],[LinkUrl],[SortId]) VALUES
(1,0,0,'海外代购','全球商品轻松购','/upfiles/focus/focus1.jpg','/upfiles/focus/thumb!focus1.jpg','/article.aspx?cntid=1',2),
(2,0,0,'新用户优惠','首单运费九折','/upfiles/focus/focus2.jpg','/upfiles/focus/thumb!focus2.jpg','/article.aspx?cntid=4',1);

INSERT INTO [Symevik_FocusCode] ([CodeId],[CodeName],[Description],[Format],[PageContent],[BeforeCnt],[RepeaterCnt],[Splitter],[AfterCnt],[MaxNumber],[StatusId]) VALUES
(1,'首页焦点图','首页幻灯片',2,'&lt;script type=&quot;text/javascript&quot; src=&quot;/config/focus/index.js&quot;&gt;&lt;/script&gt;','document.write(''<ul class="slider">'');','document.write(''&lt;li&gt;&lt;a href=&quot;{$linkurl}&quot; target=&quot;_blank&quot;&gt;&lt;img src=&quot;{$imageurl}&quot; alt=&quot;{$title}&quot; /&gt;&lt;/a&gt;&lt;/li&gt;'');','','document.write(''</ul>'');',5,1);

-- Friend links.
INSERT INTO [Symevik_LinkType] ([TypeId],[TypeName],[LinkTypeId],[SortId],[Disabled]) VALUES
(1,'友情链接',0,1,0);

INSERT INTO [Symevik_Link] ([LinkId],[TypeId],[LinkType],[LinkName],[LinkUrl],[Remark],[InDefault],[Passed],[SortId],[AddUser],[AddTime]) VALUES
(1,1,1,'Mono Project','https://www.mono-project.com/','',1,1,2,1,'2024-01-01 00:00:00'),
(2,1,1,'MariaDB','https://mariadb.org/','',1,1,1,1,'2024-01-01 00:00:00');

-- Shopping-site directory (mall_list.aspx): "shopsite" classes and their sites.
INSERT INTO [Symevik_Class] ([ClassId],[ClassName],[Module],[ParentId],[ParentPath],[Depth],[Children],[SubCount],[LastIs],[SortId]) VALUES
(1,'综合商城','shopsite',0,'0',1,'',0,1,1),
(2,'服饰鞋包','shopsite',0,'0',1,'',0,1,2);

INSERT INTO [Symevik_ShopSite] ([SiteId],[ClassId],[ParenPath],[SiteName],[SiteUrl],[Logo],[Description],[SortId]) VALUES
(1,1,'0,1','Amazon','https://www.amazon.com/','','美国亚马逊',2),
(2,1,'0,1','eBay','https://www.ebay.com/','','全球拍卖网站',1),
(3,2,'0,2','6PM','https://www.6pm.com/','','折扣鞋服',1);

-- Enum lists read by group id.
INSERT INTO [Symevik_EnumGroup] ([GroupId],[GroupName],[SystemIs]) VALUES
(2,'快递公司',1),
(3,'重量单位',1),
(4,'跟踪用语',1),
(5,'购物网站',1);

INSERT INTO [Symevik_Enum] ([GroupId],[ParentId],[ItemName],[ItemValue],[SortId]) VALUES
(2,0,'EMS','EMS',1),
(2,0,'顺丰速运','SF',2),
(2,0,'申通快递','STO',3),
(2,0,'圆通速递','YTO',4),
(2,0,'UPS','UPS',5),
(2,0,'FedEx','FEDEX',6),
(2,0,'DHL','DHL',7),
(3,0,'磅','lb',1),
(3,0,'千克','kg',2),
(4,0,'包裹已入库','您的包裹已到达仓库，正在等待处理。',1),
(4,0,'包裹已出库','您的包裹已打包出库。',2),
(4,0,'到达目的地','您的包裹已到达目的地，正在派送。',3),
(4,0,'已签收','您的包裹已签收，感谢使用本站服务。',4),
(5,0,'Amazon','amazon.com',1),
(5,0,'eBay','ebay.com',2),
(5,0,'6PM','6pm.com',3),
(5,0,'其他','other',9);

-- The template in use (src/templates/default).
INSERT INTO [Symevik_Template] ([Id],[Name],[Folder],[Description],[Copyright],[IsDefault],[UpdateTime]) VALUES
(1,'默认模板','default','站点默认模板','Symevik',1,'2024-01-01 00:00:00');
