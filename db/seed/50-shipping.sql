-- Shipping seed: a small area tree, one currency, one warehouse, one shipping method with its route config
-- (so the estimate page works at start), the services (the ids 6 photos, 12 repacking and 13 return are
-- the ones the service pages switch on), and one payment method per gateway the payment pages
-- use. The gateway credentials are test values; the gateway addresses are not stored here: Web.config's appSettings
-- (AlipayGateway, YeepayGateway, ChinaBankGateway, PayPalGateway) point them at the stand-in of stubs/PaymentGateway
-- (http://127.0.0.1:8080/gateway.do), which answers unpaid. 支付宝（担保交易） is seeded disabled:
-- usercenter/pay.aspx posts it straight to Alipay's public gateway, so it can't be pointed at the stand-in.

INSERT INTO [Symevik_AreaGroup] ([GroupId], [GroupName]) VALUES
    (1, '北美'),
    (2, '亚洲')
ON DUPLICATE KEY UPDATE [GroupName] = VALUES([GroupName]);

INSERT INTO [Symevik_Area] ([Id], [ParentId], [Name], [Depth], [GroupId], [SortId], [SubCount], [ParentPath]) VALUES
    (1, 0, '美国', 1, 1, 1, 2, '0,'),
    (2, 0, '中国', 1, 2, 2, 3, '0,'),
    (3, 1, '加利福尼亚州', 2, 1, 1, 1, '0,1,'),
    (4, 1, '俄勒冈州', 2, 1, 2, 0, '0,1,'),
    (5, 3, '洛杉矶', 3, 1, 1, 0, '0,1,3,'),
    (6, 2, '北京', 2, 2, 1, 1, '0,2,'),
    (7, 2, '上海', 2, 2, 2, 1, '0,2,'),
    (8, 2, '广东', 2, 2, 3, 2, '0,2,'),
    (9, 6, '北京市', 3, 2, 1, 0, '0,2,6,'),
    (10, 7, '上海市', 3, 2, 1, 0, '0,2,7,'),
    (11, 8, '广州', 3, 2, 1, 0, '0,2,8,'),
    (12, 8, '深圳', 3, 2, 2, 0, '0,2,8,')
ON DUPLICATE KEY UPDATE [Name] = VALUES([Name]);

INSERT INTO [Symevik_Currency] ([CId], [Name], [Code], [Symbol], [ExchangeRate], [IsDefault]) VALUES
    (1, '美元', 'USD', '$', 0.1400, 1)
ON DUPLICATE KEY UPDATE [Name] = VALUES([Name]);

INSERT INTO [Symevik_Warehouse] ([HouseId], [HouseName], [HouseCode], [Title], [FirstName], [LastName], [Address], [City], [Province],
    [ZipCode], [Tel], [Note], [SortId], [IsDefault], [AreaId], [AreaName], [Storage], [StorageBM], [Warehousing], [WarehousingBM],
    [Rollover], [RolloverBM], [Operate], [OperateBM], [Fixed], [FixedBM], [Stretch], [CurrencyId], [CurrencyCode], [DistoryDays],
    [WarehousingFree], [WeightUnit], [SizeUnit], [VolumeUnit]) VALUES
    (1, '美国洛杉矶仓', 'LA', '美国洛杉矶仓库', '{firstname}', '{lastname}', '1000 Example Ave, Suite 100', 'Los Angeles', 'CA',
    '90001', '+1-213-555-0100', '', 1, 1, 1, '美国', 0.10, 0, 0, 0,
    0, 0, 1.00, 0, 2.00, 0, 1.00, 1, '$', 90,
    30, 'lb', 'inch', 'cu in')
ON DUPLICATE KEY UPDATE [HouseName] = VALUES([HouseName]);

INSERT INTO [Symevik_Shipping] ([ShippingId], [ShippingName], [ShippingCode], [ShippingDesc], [SortId], [StatusId], [SupportCOD],
    [Weight], [AddWeight], [Price], [AddPrice], [FreeWeight], [HeavyVolume], [VolumePrice], [Discount], [MinWeight], [MaxWeight],
    [MinPrice], [DecPrice], [RegPrice], [CurrencyId], [CurrencyCode], [WeightId], [WeightUnit]) VALUES
    (1, '美国-中国 经济线', 'US-CN-ECO', '', 1, 1, 0,
    1, 1, 8.00, 4.00, 0, 166, 2.00, 1.0000, 0, 60,
    0, 0, 0, 1, '$', 0, 'lb')
ON DUPLICATE KEY UPDATE [ShippingName] = VALUES([ShippingName]);

INSERT INTO [Symevik_ShippingConfig] ([ConfigId], [ShippingId], [Origin], [Destination], [Agreement], [MustAgree], [UseRegPoints], [PrintTemplate]) VALUES
    (1, 1, 1, 2, '', 0, 1, 'express.htm')
ON DUPLICATE KEY UPDATE [ShippingId] = VALUES([ShippingId]);

INSERT INTO [Symevik_Service] ([ServiceId], [ServiceName], [Description], [Module]) VALUES
    (1, '加固包装', '为包裹增加防震材料与加固胶带。', 'order'),
    (6, '验货拍照', '到库后为商品拍照确认。', 'value-added'),
    (12, '拆箱重包', '拆开原包装，重新打包。', 'value-added'),
    (13, '退货', '将包裹退回卖家。', 'value-added')
ON DUPLICATE KEY UPDATE [ServiceName] = VALUES([ServiceName]);

INSERT INTO [Symevik_ServicesSetting] ([ServiceId], [WarehouseId], [Price], [Unit], [StatusId]) VALUES
    (1, 1, 3.00, 1, 1),
    (6, 1, 1.00, 1, 1),
    (12, 1, 2.00, 1, 1),
    (13, 1, 5.00, 1, 1)
ON DUPLICATE KEY UPDATE [Price] = VALUES([Price]);

INSERT INTO [Symevik_Payment] ([PaymentId], [PaymentName], [Gateway], [Charge], [IsPercent], [IsOnline], [IsCOD], [Description],
    [MerchantCode], [SecretKey], [SecondKey], [Partner], [Email], [SortId], [StatusId]) VALUES
    (1, '支付宝（双接口）', 'alipaydual', 0, 0, 1, 0, '使用支付宝账户在线支付。', '2088000000000001', 'test-alipay-key-0000000000000000', '', '', 'seller@example.com', 8, 1),
    (2, '支付宝（即时到账）', 'alipaydirect', 0, 0, 1, 0, '使用支付宝即时到账或网银支付。', '2088000000000001', 'test-alipay-key-0000000000000000', '', '', 'seller@example.com', 7, 1),
    (3, '支付宝（担保交易）', 'alipayassure', 0, 0, 1, 0, '使用支付宝担保交易支付。', '2088000000000001', 'test-alipay-key-0000000000000000', '', '', 'seller@example.com', 6, 0),
    (4, '网银在线', 'chinabank', 0, 0, 1, 0, '使用网银在线支付。', '1000001', 'test-chinabank-key', '', '', '', 5, 1),
    (5, '易宝支付', 'yeepay_common', 0, 0, 1, 0, '使用易宝通用支付接口支付。', '10000000001', 'test-yeepay-key', '', '', '', 4, 1),
    (6, 'PayPal', 'paypal', 0, 0, 1, 0, '使用 PayPal 账户支付。', '', 'test-paypal-token', '', '', 'seller@example.com', 3, 1),
    (7, '银行汇款', 'bank', 0, 0, 0, 0, '请汇款至本站银行账户，并在备注中注明订单号。', '', '', '', '', '', 2, 1),
    (8, '信用卡支付', 'creditcard', 0, 0, 0, 0, '提交信用卡信息，由工作人员人工扣款。', '', '', '', '', '', 1, 1)
ON DUPLICATE KEY UPDATE [PaymentName] = VALUES([PaymentName]);
