<%@ Page Language="C#" Inherits="QuanoMex.Passport.Client.ClientInterface" %>
