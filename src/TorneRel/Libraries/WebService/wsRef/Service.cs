namespace TorneRel.Libraries.WebService.wsRef {
    using System;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using Microsoft.VisualBasic.CompilerServices;

    [GeneratedCode("System.Web.Services", "4.6.1586.0"), DebuggerStepThrough, DesignerCategory("code"), WebServiceBinding(Name = "ServiceSoap", Namespace = "http://10.88.40.3/webservices/")]
    public class Service : SoapHttpClientProtocol {
        private System.Threading.SendOrPostCallback GetThemeBinaryFileOperationCompleted;
        private System.Threading.SendOrPostCallback GetPictureThemeBinaryFileOperationCompleted;
        private System.Threading.SendOrPostCallback GetPictureBinaryFileOperationCompleted;
        private System.Threading.SendOrPostCallback GetTemplateBinaryFileOperationCompleted;
        private System.Threading.SendOrPostCallback Html5ReturnValueOperationCompleted;
        private System.Threading.SendOrPostCallback ReturnValueOperationCompleted;

        private bool useDefaultCredentialsSetExplicitly;

        public Version MyHttpVersion;
        public bool MyKeepAlive;
        public string strSecurityProtocalDescription;
        private string strSecurityProtocol;
        private bool bIsTestSecurityProtocol;

        private GetThemeBinaryFileCompletedEventHandler GetThemeBinaryFileCompletedEvent;

        private GetPictureThemeBinaryFileCompletedEventHandler GetPictureThemeBinaryFileCompletedEvent;

        private GetPictureBinaryFileCompletedEventHandler GetPictureBinaryFileCompletedEvent;

        private GetTemplateBinaryFileCompletedEventHandler GetTemplateBinaryFileCompletedEvent;

        private Html5ReturnValueCompletedEventHandler Html5ReturnValueCompletedEvent;

        private ReturnValueCompletedEventHandler ReturnValueCompletedEvent;

        public Service() {
            strSecurityProtocalDescription = "";
            strSecurityProtocol = "";
            bIsTestSecurityProtocol = false;
            Url = "http://www.stockdata.example/smartws/service.asmx";
            if (IsLocalFileSystemWebService(Url)) {
                UseDefaultCredentials = true;
                useDefaultCredentialsSetExplicitly = false;
            }
            else {
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        public new string Url {
            get {
                return base.Url;
            }

            set {
                if (IsLocalFileSystemWebService(base.Url) && !useDefaultCredentialsSetExplicitly && !IsLocalFileSystemWebService(value)) {
                    base.UseDefaultCredentials = false;
                }

                UserAgent = Module1._set_userAgent;
                base.Url = value;

                string[] strProtocols = null;

                System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.SystemDefault;

                try {
                    if (Operators.CompareString(SecurityProtocol, "", false) != 0) {
                        strProtocols = SecurityProtocol.Split('|');
                        if (strProtocols.Length == 10 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[3].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[4].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[5].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[6].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[7].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[8].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[9].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 10 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]) | Conversions.ToInteger(strProtocols[3]) | Conversions.ToInteger(strProtocols[4]) | Conversions.ToInteger(strProtocols[5]) | Conversions.ToInteger(strProtocols[6]) | Conversions.ToInteger(strProtocols[7]) | Conversions.ToInteger(strProtocols[8]) | Conversions.ToInteger(strProtocols[9]));
                        }
                        else if (strProtocols.Length == 9 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[3].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[4].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[5].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[6].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[7].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[8].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 9 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]) | Conversions.ToInteger(strProtocols[3]) | Conversions.ToInteger(strProtocols[4]) | Conversions.ToInteger(strProtocols[5]) | Conversions.ToInteger(strProtocols[6]) | Conversions.ToInteger(strProtocols[7]) | Conversions.ToInteger(strProtocols[8]));
                        }
                        else if (strProtocols.Length == 8 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[3].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[4].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[5].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[6].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[7].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 8 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]) | Conversions.ToInteger(strProtocols[3]) | Conversions.ToInteger(strProtocols[4]) | Conversions.ToInteger(strProtocols[5]) | Conversions.ToInteger(strProtocols[6]) | Conversions.ToInteger(strProtocols[7]));
                        }
                        else if (strProtocols.Length == 7 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[3].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[4].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[5].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[6].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 7 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]) | Conversions.ToInteger(strProtocols[3]) | Conversions.ToInteger(strProtocols[4]) | Conversions.ToInteger(strProtocols[5]) | Conversions.ToInteger(strProtocols[6]));
                        }
                        else if (strProtocols.Length == 6 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[3].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[4].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[5].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 6 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]) | Conversions.ToInteger(strProtocols[3]) | Conversions.ToInteger(strProtocols[4]) | Conversions.ToInteger(strProtocols[5]));
                        }
                        else if (strProtocols.Length == 5 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[3].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[4].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 5 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]) | Conversions.ToInteger(strProtocols[3]) | Conversions.ToInteger(strProtocols[4]));
                        }
                        else if (strProtocols.Length == 4 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[3].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 4 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]) | Conversions.ToInteger(strProtocols[3]));
                        }
                        else if (strProtocols.Length == 3 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[2].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 3 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]) | Conversions.ToInteger(strProtocols[2]));
                        }
                        else if (strProtocols.Length == 2 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0 && Operators.CompareString(strProtocols[1].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 2 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(Conversions.ToInteger(strProtocols[0]) | Conversions.ToInteger(strProtocols[1]));
                        }
                        else if (strProtocols.Length == 1 && Operators.CompareString(strProtocols[0].Trim(), "", false) != 0) {
                            strSecurityProtocalDescription = "Case : 1 - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)Conversions.ToInteger(strProtocols[0]);
                        }
                        else {
                            strSecurityProtocalDescription = "Case : Else - " + SecurityProtocol.Trim();
                            System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
                        }
                    }
                }
                catch (Exception ex) {
                    ProjectData.SetProjectError(ex);
                    strSecurityProtocalDescription = "Case : Exception : " + ex.Message;
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12 | System.Net.SecurityProtocolType.Tls13;
                    ProjectData.ClearProjectError();
                }
            }
        }

        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                useDefaultCredentialsSetExplicitly = true;
            }
        }

        public string set_userAgent {
            get {
                return Module1._set_userAgent;
            }
            set {
                Module1._set_userAgent = value;
            }
        }

        public string SecurityProtocol {
            get {
                if (IsTestSecurityProtocal) {
                    return strSecurityProtocol;
                }
                else {
                    return Module1._SecurityProtocol;
                }
            }
            set {
                if (IsTestSecurityProtocal) {
                    strSecurityProtocol = value;
                }
                else {
                    Module1._SecurityProtocol = value;
                }
            }
        }

        public bool IsTestSecurityProtocal {
            get {
                return bIsTestSecurityProtocol;
            }

            set {
                bIsTestSecurityProtocol = value;
            }
        }

        public event GetThemeBinaryFileCompletedEventHandler GetThemeBinaryFileCompleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                GetThemeBinaryFileCompletedEvent = (GetThemeBinaryFileCompletedEventHandler)Delegate.Combine(GetThemeBinaryFileCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                GetThemeBinaryFileCompletedEvent = (GetThemeBinaryFileCompletedEventHandler)Delegate.Remove(GetThemeBinaryFileCompletedEvent, value);
            }
        }

        public event GetPictureThemeBinaryFileCompletedEventHandler GetPictureThemeBinaryFileCompleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                GetPictureThemeBinaryFileCompletedEvent = (GetPictureThemeBinaryFileCompletedEventHandler)Delegate.Combine(GetPictureThemeBinaryFileCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                GetPictureThemeBinaryFileCompletedEvent = (GetPictureThemeBinaryFileCompletedEventHandler)Delegate.Remove(GetPictureThemeBinaryFileCompletedEvent, value);
            }
        }

        public event GetPictureBinaryFileCompletedEventHandler GetPictureBinaryFileCompleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                GetPictureBinaryFileCompletedEvent = (GetPictureBinaryFileCompletedEventHandler)Delegate.Combine(GetPictureBinaryFileCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                GetPictureBinaryFileCompletedEvent = (GetPictureBinaryFileCompletedEventHandler)Delegate.Remove(GetPictureBinaryFileCompletedEvent, value);
            }
        }

        public event GetTemplateBinaryFileCompletedEventHandler GetTemplateBinaryFileCompleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                GetTemplateBinaryFileCompletedEvent = (GetTemplateBinaryFileCompletedEventHandler)Delegate.Combine(GetTemplateBinaryFileCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                GetTemplateBinaryFileCompletedEvent = (GetTemplateBinaryFileCompletedEventHandler)Delegate.Remove(GetTemplateBinaryFileCompletedEvent, value);
            }
        }

        public event Html5ReturnValueCompletedEventHandler Html5ReturnValueCompleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                Html5ReturnValueCompletedEvent = (Html5ReturnValueCompletedEventHandler)Delegate.Combine(Html5ReturnValueCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                Html5ReturnValueCompletedEvent = (Html5ReturnValueCompletedEventHandler)Delegate.Remove(Html5ReturnValueCompletedEvent, value);
            }
        }

        public event ReturnValueCompletedEventHandler ReturnValueCompleted {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add {
                ReturnValueCompletedEvent = (ReturnValueCompletedEventHandler)Delegate.Combine(ReturnValueCompletedEvent, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove {
                ReturnValueCompletedEvent = (ReturnValueCompletedEventHandler)Delegate.Remove(ReturnValueCompletedEvent, value);
            }
        }

        [SoapDocumentMethod("http://10.88.40.3/webservices/GetThemeBinaryFile", RequestNamespace = "http://10.88.40.3/webservices/", ResponseNamespace = "http://10.88.40.3/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetThemeBinaryFile(string NameTheme) {
            object[] results = Invoke("GetThemeBinaryFile", new object[] { NameTheme });
            return (byte[])results[0];
        }

        public void GetThemeBinaryFileAsync(string NameTheme) {
            GetThemeBinaryFileAsync(NameTheme, null);
        }

        public void GetThemeBinaryFileAsync(string NameTheme, object userState) {
            if (GetThemeBinaryFileOperationCompleted == null) {
                GetThemeBinaryFileOperationCompleted = new System.Threading.SendOrPostCallback(OnGetThemeBinaryFileOperationCompleted);
            }

            InvokeAsync("GetThemeBinaryFile", new object[] { NameTheme }, GetThemeBinaryFileOperationCompleted, userState);
        }

        private void OnGetThemeBinaryFileOperationCompleted(object arg) {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            GetThemeBinaryFileCompletedEventHandler handler = GetThemeBinaryFileCompletedEvent;

            if (handler != null) {
                handler(this, new GetThemeBinaryFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://10.88.40.3/webservices/GetPictureThemeBinaryFile", RequestNamespace = "http://10.88.40.3/webservices/", ResponseNamespace = "http://10.88.40.3/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetPictureThemeBinaryFile(string NameTheme) {
            object[] results = Invoke("GetPictureThemeBinaryFile", new object[] { NameTheme });
            return (byte[])results[0];
        }

        public void GetPictureThemeBinaryFileAsync(string NameTheme) {
            GetPictureThemeBinaryFileAsync(NameTheme, null);
        }

        public void GetPictureThemeBinaryFileAsync(string NameTheme, object userState) {
            if (GetPictureThemeBinaryFileOperationCompleted == null) {
                GetPictureThemeBinaryFileOperationCompleted = new System.Threading.SendOrPostCallback(OnGetPictureThemeBinaryFileOperationCompleted);
            }

            InvokeAsync("GetPictureThemeBinaryFile", new object[] { NameTheme }, GetPictureThemeBinaryFileOperationCompleted, userState);
        }

        private void OnGetPictureThemeBinaryFileOperationCompleted(object arg) {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            GetPictureThemeBinaryFileCompletedEventHandler handler = GetPictureThemeBinaryFileCompletedEvent;

            if (handler != null) {
                handler(this, new GetPictureThemeBinaryFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://10.88.40.3/webservices/GetPictureBinaryFile", RequestNamespace = "http://10.88.40.3/webservices/", ResponseNamespace = "http://10.88.40.3/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetPictureBinaryFile(string NamePicture) {
            object[] results = Invoke("GetPictureBinaryFile", new object[] { NamePicture });
            return (byte[])results[0];
        }

        public void GetPictureBinaryFileAsync(string NamePicture) {
            GetPictureBinaryFileAsync(NamePicture, null);
        }

        public void GetPictureBinaryFileAsync(string NamePicture, object userState) {
            if (GetPictureBinaryFileOperationCompleted == null) {
                GetPictureBinaryFileOperationCompleted = new System.Threading.SendOrPostCallback(OnGetPictureBinaryFileOperationCompleted);
            }

            InvokeAsync("GetPictureBinaryFile", new object[] { NamePicture }, GetPictureBinaryFileOperationCompleted, userState);
        }

        private void OnGetPictureBinaryFileOperationCompleted(object arg) {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            GetPictureBinaryFileCompletedEventHandler handler = GetPictureBinaryFileCompletedEvent;

            if (handler != null) {
                handler(this, new GetPictureBinaryFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://10.88.40.3/webservices/GetTemplateBinaryFile", RequestNamespace = "http://10.88.40.3/webservices/", ResponseNamespace = "http://10.88.40.3/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        [return: XmlElement(DataType = "base64Binary")]
        public byte[] GetTemplateBinaryFile(string NameTemplate) {
            object[] results = Invoke("GetTemplateBinaryFile", new object[] { NameTemplate });
            return (byte[])results[0];
        }

        public void GetTemplateBinaryFileAsync(string NameTemplate) {
            GetTemplateBinaryFileAsync(NameTemplate, null);
        }

        public void GetTemplateBinaryFileAsync(string NameTemplate, object userState) {
            if (GetTemplateBinaryFileOperationCompleted == null) {
                GetTemplateBinaryFileOperationCompleted = new System.Threading.SendOrPostCallback(OnGetTemplateBinaryFileOperationCompleted);
            }

            InvokeAsync("GetTemplateBinaryFile", new object[] { NameTemplate }, GetTemplateBinaryFileOperationCompleted, userState);
        }

        private void OnGetTemplateBinaryFileOperationCompleted(object arg) {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            GetTemplateBinaryFileCompletedEventHandler handler = GetTemplateBinaryFileCompletedEvent;

            if (handler != null) {
                handler(this, new GetTemplateBinaryFileCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://10.88.40.3/webservices/Html5ReturnValue", RequestNamespace = "http://10.88.40.3/webservices/", ResponseNamespace = "http://10.88.40.3/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string Html5ReturnValue(string strUserId, string strSessionWebId, string strKeyAuth, string strCmd, string strParam) {
            object[] results = Invoke("Html5ReturnValue", new object[] { strUserId, strSessionWebId, strKeyAuth, strCmd, strParam });
            return Conversions.ToString(results[0]);
        }

        public void Html5ReturnValueAsync(string strUserId, string strSessionWebId, string strKeyAuth, string strCmd, string strParam) {
            Html5ReturnValueAsync(strUserId, strSessionWebId, strKeyAuth, strCmd, strParam, null);
        }

        public void Html5ReturnValueAsync(string strUserId, string strSessionWebId, string strKeyAuth, string strCmd, string strParam, object userState) {
            if (Html5ReturnValueOperationCompleted == null) {
                Html5ReturnValueOperationCompleted = new System.Threading.SendOrPostCallback(OnHtml5ReturnValueOperationCompleted);
            }

            InvokeAsync("Html5ReturnValue", new object[] { strUserId, strSessionWebId, strKeyAuth, strCmd, strParam }, Html5ReturnValueOperationCompleted, userState);
        }

        private void OnHtml5ReturnValueOperationCompleted(object arg) {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            Html5ReturnValueCompletedEventHandler handler = Html5ReturnValueCompletedEvent;

            if (handler != null) {
                handler(this, new Html5ReturnValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        [SoapDocumentMethod("http://10.88.40.3/webservices/ReturnValue", RequestNamespace = "http://10.88.40.3/webservices/", ResponseNamespace = "http://10.88.40.3/webservices/", Use = System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle = SoapParameterStyle.Wrapped)]
        public string ReturnValue(string Key, string Cmd, string Param) {
            object[] results = Invoke("ReturnValue", new object[] { Key, Cmd, Param });
            return Conversions.ToString(results[0]);
        }

        public void ReturnValueAsync(string Key, string Cmd, string Param) {
            ReturnValueAsync(Key, Cmd, Param, null);
        }

        public void ReturnValueAsync(string Key, string Cmd, string Param, object userState) {
            if (ReturnValueOperationCompleted == null) {
                ReturnValueOperationCompleted = new System.Threading.SendOrPostCallback(OnReturnValueOperationCompleted);
            }

            InvokeAsync("ReturnValue", new object[] { Key, Cmd, Param }, ReturnValueOperationCompleted, userState);
        }

        private void OnReturnValueOperationCompleted(object arg) {
            InvokeCompletedEventArgs invokeArgs = (InvokeCompletedEventArgs)arg;
            ReturnValueCompletedEventHandler handler = ReturnValueCompletedEvent;

            if (handler != null) {
                handler(this, new ReturnValueCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }

        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }

        private bool IsLocalFileSystemWebService(string url) {
            if (url is null || url == string.Empty) {
                return false;
            }

            var wsUri = new Uri(url);
            if (wsUri.Port >= 1024 && string.Compare(wsUri.Host, "localHost", StringComparison.OrdinalIgnoreCase) == 0) {
                return true;
            }

            return false;
        }
    }
}
