<%@ Page Language="C#" AutoEventWireup="true" CodeFile="hbaws.aspx.cs" Inherits="hbaws" EnableSessionState="True" CodeBehind="hbaws.aspx.cs" %>
