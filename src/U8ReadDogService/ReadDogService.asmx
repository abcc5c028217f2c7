<%@ WebService Language="C#" CodeBehind="ReadDogService.asmx.cs" Class="U8ReadDogService.ReadDogService" %>
