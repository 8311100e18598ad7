<%@ Control Language="C#" AutoEventWireup="true" Inherits="Symevik.WebSite.include.control.UserSideMenu" %>
<div class="usermenu">
<div><a href="/usercenter/Default.aspx">用户中心</a> <%= Server.HtmlEncode(username) %></div>
<dl>
<dt>转运</dt>
<dd><a href="/usercenter/addReceipt.aspx">预报运单</a></dd>
<dd><a href="/usercenter/myReceipt.aspx">我的预报运单</a></dd>
<dd><a href="/usercenter/myReceipt.aspx?status=2">在库包裹(<%= goodsCount %>)</a></dd>
<dd><a href="/usercenter/addShipp.aspx">提交发货</a></dd>
<dd><a href="/usercenter/myshipping.aspx">我的订单</a></dd>
<dd><a href="/usercenter/Problems.aspx">问题件</a></dd>
</dl>
<dl>
<dt>代购</dt>
<dd><a href="/usercenter/order.aspx">站内订单</a></dd>
<dd><a href="/usercenter/myOrder.aspx">当前订单</a></dd>
<dd><a href="/usercenter/myService.aspx">附加服务</a></dd>
</dl>
<dl>
<dt>账户</dt>
<dd><a href="/usercenter/pay.aspx">账户充值</a></dd>
<dd><a href="/usercenter/myLog.aspx">交易记录</a></dd>
<dd><a href="/usercenter/points.aspx">我的积分</a></dd>
<dd><a href="/usercenter/my_coupon.aspx">我的优惠券</a></dd>
<dd><a href="/usercenter/my_prepaidCard.aspx">我的充值卡</a></dd>
<dd><a href="/usercenter/invite_friends.aspx">邀请好友</a></dd>
</dl>
<dl>
<dt>个人资料</dt>
<dd><a href="/usercenter/myProfile.aspx">修改注册信息</a></dd>
<dd><a href="/usercenter/changePwd.aspx">修改密码</a></dd>
<dd><a href="/usercenter/upload_avatar.aspx">更换头像</a></dd>
<dd><a href="/usercenter/myAddress.aspx">收货地址</a></dd>
</dl>
<dl>
<dt>站内信</dt>
<dd><a href="/usercenter/msg_box.aspx">收件箱</a></dd>
<dd><a href="/usercenter/msg_box.aspx?type=1">已发站内信</a></dd>
<dd><a href="/usercenter/msg_send.aspx">发送站内信</a></dd>
<dd><a href="/usercenter/bulletin.aspx">网站公告</a></dd>
<dd><a href="/usercenter/askList.aspx">有问必答</a></dd>
</dl>
</div>
