<%@ Page language="c#" Codebehind="count.aspx.cs" AutoEventWireup="false" Inherits="sc.count" %>
