-- Users: the rows the site needs at start.
-- Founder: member and administrator 1, user name "admin", password "admin888" (stored as SHA-256 hex, as the code checks it).

-- Member groups: 1 administrators, 2 ordinary members (registration default), 5 members waiting for activation
-- (registration with mail or manual check); 3 and 4 higher grades with a discount.
INSERT IGNORE INTO [Symevik_Role] ([RoleId], [RoleName], [Description], [Color], [Discount], [Rebate], [AllowReg], [CheckType], [Powers], [System]) VALUES
(1, '管理员', '网站管理人员', '#FF0000', 1, 0, 0, 0, 'mail,message', 1),
(2, '普通会员', '注册后的默认会员组', '', 1, 0, 1, 0, 'mail', 1),
(3, '高级会员', '', '#0066CC', 0.95, 0.02, 0, 0, 'mail,message', 0),
(4, 'VIP会员', '', '#FF6600', 0.90, 0.05, 0, 0, 'mail,message', 0),
(5, '待验证会员', '尚未通过验证的会员', '#999999', 1, 0, 0, 0, '', 1);

-- The founder's member account and profile.
INSERT IGNORE INTO [Symevik_User] ([UserId], [UserName], [Password], [Email], [RoleId], [Status], [TypeId], [Birthday], [StorageNo], [CodeNo],
    [JoinDate], [LastLog], [LastIp], [RegIP], [LogTimes], [HideEmail], [NewsLetter]) VALUES
(1, 'admin', 'aaffebecec560fec66e75f24062224ffa4e07696d2ae9a1fee3707c3f8fd9373', 'admin@localhost', 1, 1, 0, '1980-01-01', 'A001', 'AD01',
    NOW(), NOW(), '127.0.0.1', '127.0.0.1', 0, 1, 0);
INSERT IGNORE INTO [Symevik_UserFields] ([UserId], [RealName], [Authstr], [AuthTime], [AuthFlag]) VALUES
(1, '管理员', '', NOW(), 0);

-- Admin groups: 1 super administrators (every right, built in), 2 editors.
INSERT IGNORE INTO [Symevik_AdminRole] ([RankId], [TypeName], [Powers], [System]) VALUES
(1, '超级管理员', 'admin_allPower', 1),
(2, '编辑', 'category_list,category_add,category_edit,category_del,item_manager', 0);

-- The founder administrator (signs in with the member account "admin").
INSERT IGNORE INTO [Symevik_Admin] ([AdminId], [AdminName], [Password], [AdminRoleId], [AuthorName], [RealName], [Email], [Categories], [SequCode], [IsShow], [LastIp], [LastTime], [LoginTimes]) VALUES
(1, 'admin', 'aaffebecec560fec66e75f24062224ffa4e07696d2ae9a1fee3707c3f8fd9373', 1, '客服', '管理员', 'admin@localhost', '', '', 1, '127.0.0.1', NOW(), 0);

-- Mail (TemplateType 0) and SMS (TemplateType 1) templates of the events the site sends.
INSERT IGNORE INTO [Symevik_MailTemplate] ([TemplateId], [TemplateCode], [TemplateType], [MailDesc], [Subject], [MsgBody], [Tags], [IsHtml], [Priority], [AddUser], [AddTime], [UpTime]) VALUES
(1, 'Register', 0, '注册成功通知', '欢迎注册{webtitle}',
 '<p>{username}，您好！</p><p>您已成功注册成为 {webtitle} 的会员，登录名：{username}。</p><p><a href="{weburl}usercenter/">进入会员中心</a></p>',
 '{username} 用户名 {email} 邮箱 {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(2, 'Active', 0, '帐户激活邮件', '请激活您在{webtitle}的帐户',
 '<p>{username}，您好！</p><p>您的帐户已创建，激活码为：<strong>{authstr}</strong>。</p><p>请在24小时之内完成激活，如有问题请与管理员联系。</p><p><a href="{weburl}">{webtitle}</a></p>',
 '{username} 用户名 {authstr} 激活码 {email} 邮箱 {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(3, 'ResetPassword', 0, '找回密码邮件', '{webtitle}密码重置',
 '<p>{username}，您好！</p><p>我们收到了您重置密码的申请，请点击下面的链接设置新密码：</p><p><a href="{weburl}resetpassword.aspx?d={authstr}">{weburl}resetpassword.aspx?d={authstr}</a></p><p>如果这不是您本人的操作，请忽略本邮件。</p>',
 '{username} 用户名 {authstr} 验证串 {email} 邮箱 {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(4, 'OrderCreate', 0, '订单提交通知', '您在{webtitle}的订单{orderno}已提交',
 '<p>{username}，您好！</p><p>您的订单 {orderno} 已成功提交，我们将尽快为您处理。</p><p><a href="{weburl}usercenter/myOrder.aspx">查看我的订单</a></p>',
 '{username} 用户名 {orderno} 订单号 {orderid} 订单ID {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(5, 'OrderPay', 0, '订单支付通知', '您的订单{orderno}已支付',
 '<p>{username}，您好！</p><p>您的订单 {orderno} 已支付成功，我们将尽快为您安排发货。</p><p><a href="{weburl}usercenter/myOrder.aspx">查看我的订单</a></p>',
 '{username} 用户名 {orderno} 订单号 {orderid} 订单ID {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(6, 'OrderProcess', 0, '订单处理通知', '您的订单{orderno}状态已更新',
 '<p>{username}，您好！</p><p>您的订单 {orderno} 有新的处理进度：</p><p>{remark}</p><p><a href="{weburl}usercenter/myOrder.aspx">查看我的订单</a></p>',
 '{username} 用户名 {orderno} 订单号 {orderid} 订单ID {remark} 处理说明 {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(7, 'OrderShipping', 0, '订单发货通知', '您的订单{orderno}已发货',
 '<p>{username}，您好！</p><p>您的订单 {orderno} 已发货：</p><p>{remark}</p><p><a href="{weburl}order_track.aspx">跟踪订单</a></p>',
 '{username} 用户名 {orderno} 订单号 {orderid} 订单ID {remark} 发货说明 {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(8, 'OrderFinish', 0, '订单完成通知', '您的订单{orderno}已完成',
 '<p>{username}，您好！</p><p>您的订单 {orderno} 已完成。</p><p>{remark}</p><p>感谢您对{webtitle}的支持！</p>',
 '{username} 用户名 {orderno} 订单号 {orderid} 订单ID {remark} 说明 {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(9, 'GoodsNotify', 0, '到货入库通知', '您的包裹{shippingorder}已到库',
 '<p>{username}，您好！</p><p>您的包裹（{shippingname} {shippingorder}）{goodsname} 已到达仓库并完成入库。</p><p><a href="{weburl}usercenter/">进入会员中心</a></p>',
 '{username} 用户名 {shippingorder} 运单号 {shippingname} 快递公司 {goodsname} 商品名称 {webtitle} 网站名称 {weburl} 网站地址 {time} 时间', 1, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(10, 'OrderProcess', 1, '订单处理短信', '订单处理',
 '{username}您好，您的订单{orderno}：{remark}【{webtitle}】',
 '{username} 用户名 {orderno} 订单号 {orderid} 订单ID {remark} 处理说明 {webtitle} 网站名称', 0, 1, 'admin', '2024-01-01 00:00:00', NOW()),
(11, 'GoodsNotify', 1, '到货入库短信', '到货入库',
 '{username}您好，您的包裹{shippingorder}（{goodsname}）已入库。【{webtitle}】',
 '{username} 用户名 {shippingorder} 运单号 {shippingname} 快递公司 {goodsname} 商品名称 {webtitle} 网站名称', 0, 1, 'admin', '2024-01-01 00:00:00', NOW());

-- The SMS API the site sends its texts through: on this machine the stand-in of stubs/SmsGateway (Web.config maps
-- /smsgateway.do), which keeps each message in src/App_Data/sms-outbox.txt and answers "OK". Accounts (Symevik_SMS)
-- belong to ApiId 1, the one edit_sms.aspx registers them under.
INSERT IGNORE INTO [Symevik_SMSAPI] ([ApiId], [ApiName], [ApiCode], [ServiceUrl], [SendParam], [SendResult], [Encoding], [IsDefault]) VALUES
(1, '本机短信网关（替身）', 'standin', 'http://127.0.0.1:8080/smsgateway.do',
 'user={corpid}&pwd={corppwd}&service={corpservice}&mobile={mobile}&content={content}', 'OK', 'utf-8', 1);

-- The back-office menu: root 1, the sections of the left frame (2-14) and their links (URLs relative to manager/,
-- opened in the frame named "main"). Sections 2, 6, 10, 12 and 14 are for super administrators (group 1) only; an admin
-- group may open a back-office page that is a menu link only when it sees that link (AdminPage), so the password
-- page (141) is shown to every group.
INSERT IGNORE INTO [Symevik_Menu] ([MenuId], [ParentId], [MenuName], [Url], [Target], [IsOpen], [IsFolder], [GroupIds], [SortId]) VALUES
(1, 0, '后台菜单', '', 'main', 0, 0, '', 1),
(2, 1, '系统设置', '', 'main', 1, 1, '1', 1),
(3, 1, '商品管理', '', 'main', 1, 1, '1,2', 2),
(4, 1, '订单管理', '', 'main', 1, 1, '1,2', 3),
(5, 1, '会员管理', '', 'main', 0, 1, '1,2', 4),
(6, 1, '管理员', '', 'main', 0, 1, '1', 5),
(7, 1, '内容管理', '', 'main', 0, 1, '1,2', 6),
(8, 1, '广告管理', '', 'main', 0, 1, '1,2', 7),
(9, 1, '配送仓储', '', 'main', 0, 1, '1,2', 8),
(10, 1, '支付管理', '', 'main', 0, 1, '1', 9),
(11, 1, '营销推广', '', 'main', 0, 1, '1,2', 10),
(12, 1, '短信管理', '', 'main', 0, 1, '1', 11),
(13, 1, '统计报表', '', 'main', 0, 1, '1,2', 12),
(14, 1, '模板管理', '', 'main', 0, 1, '1', 13),
(100, 2, '网站设置', 'global/sys_setting.aspx', 'main', 0, 0, '1', 1),
(101, 2, '授权注册', 'global/reg_info.aspx', 'main', 0, 0, '1', 2),
(102, 2, '后台菜单', 'global/admin_menu.aspx', 'main', 0, 0, '1', 3),
(103, 2, '邮件模板', 'global/mail_template.aspx', 'main', 0, 0, '1', 4),
(104, 2, '栏目管理', 'global/admin_category.aspx', 'main', 0, 0, '1', 5),
(105, 2, '分类管理', 'global/admin_class.aspx', 'main', 0, 0, '1', 6),
(106, 2, '枚举分组', 'global/admin_enumgroup.aspx', 'main', 0, 0, '1', 7),
(107, 2, '枚举管理', 'global/admin_enum.aspx', 'main', 0, 0, '1', 8),
(108, 2, '过滤词', 'global/admin_filterwords.aspx', 'main', 0, 0, '1', 9),
(109, 2, '合作伙伴', 'global/admin_partner.aspx', 'main', 0, 0, '1', 10),
(110, 2, '采集设置', 'global/admin_gatherconfig.aspx', 'main', 0, 0, '1', 11),
(111, 2, '论坛整合', 'global/admin_integrate.aspx', 'main', 0, 0, '1', 12),
(112, 2, '数据备份', 'global/DataBackup.aspx', 'main', 0, 0, '1', 13),
(113, 3, '商品列表', 'goods/admin_goods.aspx', 'main', 0, 0, '1,2', 1),
(114, 3, '添加商品', 'goods/edit_goods.aspx', 'main', 0, 0, '1,2', 2),
(115, 3, '商品分类', 'goods/admin_goodsCategory.aspx', 'main', 0, 0, '1,2', 3),
(116, 3, '商品栏目', 'goods/admin_gcategory.aspx', 'main', 0, 0, '1,2', 4),
(117, 3, '品牌管理', 'goods/admin_brand.aspx', 'main', 0, 0, '1,2', 5),
(118, 3, '商品类型', 'goods/admin_goodsType.aspx', 'main', 0, 0, '1,2', 6),
(119, 3, '商品属性', 'goods/admin_attribute.aspx', 'main', 0, 0, '1,2', 7),
(120, 3, '团购商品', 'goods/admin_groupbuy.aspx', 'main', 0, 0, '1,2', 8),
(121, 4, '订单列表', 'order/admin_order.aspx', 'main', 0, 0, '1,2', 1),
(122, 4, '入库管理', 'order/admin_storage.aspx', 'main', 0, 0, '1,2', 2),
(123, 4, '快速入库', 'order/quick_storage.aspx', 'main', 0, 0, '1,2', 3),
(124, 4, '快速出库', 'order/quick_shipping.aspx', 'main', 0, 0, '1,2', 4),
(125, 4, '批量发货', 'order/order_batch_shipping.aspx', 'main', 0, 0, '1,2', 5),
(126, 4, '导入运单', 'order/impor_receipt.aspx', 'main', 0, 0, '1,2', 6),
(127, 4, '团购订单', 'order/admin_GrouporderGoods.aspx', 'main', 0, 0, '1,2', 7),
(128, 4, '商品评价', 'order/admin_appraise.aspx', 'main', 0, 0, '1,2', 8),
(129, 5, '会员列表', 'member/admin_user.aspx', 'main', 0, 0, '1,2', 1),
(130, 5, '添加会员', 'member/edit_user.aspx', 'main', 0, 0, '1,2', 2),
(131, 5, '会员组', 'member/admin_role.aspx', 'main', 0, 0, '1,2', 3),
(132, 5, '充值提现', 'member/AdvancePayment.aspx', 'main', 0, 0, '1,2', 4),
(133, 5, '赠送积分', 'member/add_points.aspx', 'main', 0, 0, '1,2', 5),
(134, 5, '预充值卡', 'member/admin_prepaid.aspx', 'main', 0, 0, '1,2', 6),
(135, 5, '群发邮件', 'member/send_mail.aspx', 'main', 0, 0, '1,2', 7),
(136, 5, '系统通知', 'member/admin_message.aspx', 'main', 0, 0, '1,2', 8),
(137, 5, '发送通知', 'member/send_message.aspx', 'main', 0, 0, '1,2', 9),
(138, 6, '管理员列表', 'member/admin_admin.aspx', 'main', 0, 0, '1', 1),
(139, 6, '添加管理员', 'member/admin_add.aspx', 'main', 0, 0, '1', 2),
(140, 6, '管理组', 'member/admin_adminRole.aspx', 'main', 0, 0, '1', 3),
(141, 6, '修改密码', 'memberModify.aspx', 'main', 0, 0, '', 4),
(142, 7, '文章管理', 'content/admin_content.aspx', 'main', 0, 0, '1,2', 1),
(143, 7, '产品管理', 'content/admin_product.aspx', 'main', 0, 0, '1,2', 2),
(144, 7, '促销管理', 'content/admin_promotion.aspx', 'main', 0, 0, '1,2', 3),
(145, 7, '充值产品', 'content/admin_recharge.aspx', 'main', 0, 0, '1,2', 4),
(146, 7, '商品咨询', 'content/admin_consultation.aspx', 'main', 0, 0, '1,2', 5),
(147, 7, '帮助分类', 'help/admin_category.aspx', 'main', 0, 0, '1,2', 6),
(148, 7, '帮助管理', 'help/admin_help.aspx', 'main', 0, 0, '1,2', 7),
(149, 7, '问题与投诉', 'ask/admin_ask.aspx', 'main', 0, 0, '1,2', 8),
(150, 8, '广告位', 'advert/admin_advert.aspx', 'main', 0, 0, '1,2', 1),
(151, 8, '焦点图', 'advert/admin_focus.aspx', 'main', 0, 0, '1,2', 2),
(152, 8, '焦点图代码', 'advert/admin_focus_code.aspx', 'main', 0, 0, '1,2', 3),
(153, 8, '友情链接', 'advert/admin_link.aspx', 'main', 0, 0, '1,2', 4),
(154, 8, '链接分类', 'advert/admin_linktype.aspx', 'main', 0, 0, '1,2', 5),
(155, 9, '配送方式', 'shipping/admin_shipping.aspx', 'main', 0, 0, '1,2', 1),
(156, 9, '地区管理', 'shipping/admin_area.aspx', 'main', 0, 0, '1,2', 2),
(157, 9, '地区分组', 'shipping/admin_areagroup.aspx', 'main', 0, 0, '1,2', 3),
(158, 9, '运单管理', 'shipping/admin_delivery.aspx', 'main', 0, 0, '1,2', 4),
(159, 9, '生成运单', 'shipping/create_delivery.aspx', 'main', 0, 0, '1,2', 5),
(160, 9, '跟踪信息', 'shipping/admin_track.aspx', 'main', 0, 0, '1,2', 6),
(161, 9, '快速跟踪', 'shipping/quick_track.aspx', 'main', 0, 0, '1,2', 7),
(162, 9, '仓库管理', 'storage/admin_warehouse.aspx', 'main', 0, 0, '1,2', 8),
(163, 9, '增值服务', 'storage/admin_service.aspx', 'main', 0, 0, '1,2', 9),
(164, 9, '服务设置', 'storage/admin_serviceSetting.aspx', 'main', 0, 0, '1,2', 10),
(165, 10, '支付方式', 'payment/admin_payment.aspx', 'main', 0, 0, '1', 1),
(166, 10, '货币管理', 'payment/admin_currency.aspx', 'main', 0, 0, '1', 2),
(167, 11, '优惠券', 'coupon/admin_coupon.aspx', 'main', 0, 0, '1,2', 1),
(168, 11, '会员优惠券', 'coupon/admin_usercoupon.aspx', 'main', 0, 0, '1,2', 2),
(169, 11, '发放优惠券', 'coupon/edit_usercoupon.aspx', 'main', 0, 0, '1,2', 3),
(170, 11, '团购分组', 'groupbuy/admin_goodsgroup.aspx', 'main', 0, 0, '1,2', 4),
(171, 11, '团购分类', 'groupbuy/admin_groupcate.aspx', 'main', 0, 0, '1,2', 5),
(172, 11, '商家管理', 'groupbuy/admin_shop.aspx', 'main', 0, 0, '1,2', 6),
(173, 11, '店铺团购', 'groupbuy/admin_storegroup.aspx', 'main', 0, 0, '1,2', 7),
(174, 11, '分站管理', 'shopsite/admin_shopsite.aspx', 'main', 0, 0, '1,2', 8),
(175, 12, '短信接口', 'sms/admin_smsapi.aspx', 'main', 0, 0, '1', 1),
(176, 12, '短信帐号', 'sms/admin_sms.aspx', 'main', 0, 0, '1', 2),
(177, 12, '短信模板', 'sms/admin_smsTemplate.aspx', 'main', 0, 0, '1', 3),
(178, 13, '订单统计', 'statisitic/order_stats.aspx', 'main', 0, 0, '1,2', 1),
(179, 13, '销售概况', 'statisitic/sale_general.aspx', 'main', 0, 0, '1,2', 2),
(180, 13, '运单统计', 'statisitic/delivery_static.aspx', 'main', 0, 0, '1,2', 3),
(181, 14, '模板方案', 'templates/admin_templates.aspx', 'main', 0, 0, '1', 1),
(182, 14, '模板文件', 'templates/admin_template.aspx', 'main', 0, 0, '1', 2),
(183, 14, '打印模板', 'templates/admin_printTemplates.aspx', 'main', 0, 0, '1', 3),
(184, 4, '增值服务申请', 'order/admin_orderservice.aspx', 'main', 0, 0, '1,2', 9),
(185, 4, '上门取件', 'order/admin_packages.aspx', 'main', 0, 0, '1,2', 10);
