<%@ WebHandler Language="C#" Class="iTrace.decode" %>
