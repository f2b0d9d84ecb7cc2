<%@ Page language="c#" Codebehind="getcode.aspx.cs" AutoEventWireup="false" Inherits="sc.getcode" %>
