<%@ Page Language="C#" AutoEventWireup="false" Inherits="PRITATO.LingDaoRiCheng.WebSite.PRITATOLingDaoRiCheng.GetRiChengInfo" %>
