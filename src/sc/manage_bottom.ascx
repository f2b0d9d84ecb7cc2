<%@ Control Language="c#" AutoEventWireup="false" Codebehind="sc.cs" Inherits="sc.manage_bottom" %>
<div align="center"><% pm.disptext(8); %></div>
