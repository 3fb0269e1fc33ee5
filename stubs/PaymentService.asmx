<%@ WebService Class="WalletStub.PaymentService, WalletStub" %>
