<%@ Application Inherits="NewViews.MvcApplication" Language="C#" %>
