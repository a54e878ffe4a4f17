<%@ WebService Language="C#" Class="Talrelor.DALLENOR.FLRService" %>
