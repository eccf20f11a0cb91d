<%@ Page Language="C#" %>
<%-- Bookmark calls from the pages' scripts (callServer): writes bizUser's answer. --%>
<%
    if (Request["addbookmark"] == "1")
        Response.Write(pelrilor.user.bll.bizUser.addBookmark(Request["seferid"], Request["pagenum"], Request["comment"]));
%>
