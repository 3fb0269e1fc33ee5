<%@ WebService Class="WalletStub.PaymentService, WalletStub" %>
<%-- A stand-in for the wallet server: its PaymentService (the class in PaymentService.cs). --%>
