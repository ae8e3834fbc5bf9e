<%@ Application Inherits="igGrid_EditingEvents.MvcApplication" Language="C#" %>
