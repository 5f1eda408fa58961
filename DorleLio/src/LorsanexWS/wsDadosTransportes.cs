namespace DorleLio.LorsanexWS {
    using System.Diagnostics;
    using System.Web.Services;
    using System.ComponentModel;
    using System.Web.Services.Protocols;
    using System;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Web.Services.WebServiceBindingAttribute(Name="wsDadosTransportesSoap", Namespace="http://www.dadostransportes.example/")]
    public class wsDadosTransportes : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        private System.Threading.SendOrPostCallback ObterNotasFiscaisPorPeriodoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObterNotasFiscaisNaoLidasOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObterRegistrosTransportePorPeriodoOperationCompleted;
        
        private System.Threading.SendOrPostCallback ObterRegistrosTransporteNaoLidosOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegistrarDadosLidosOperationCompleted;
        
        private System.Threading.SendOrPostCallback RegistrarConhecimentoTransporteOperationCompleted;
        
        private bool useDefaultCredentialsSetExplicitly;
        
        public wsDadosTransportes() {
            this.Url = global::DorleLio.Properties.Settings.Default.DorleLio_Lorsanex_wsDadosTransportes;
            if ((this.IsLocalFileSystemWebService(this.Url) == true)) {
                this.UseDefaultCredentials = true;
                this.useDefaultCredentialsSetExplicitly = false;
            }
            else {
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public new string Url {
            get {
                return base.Url;
            }
            set {
                if ((((this.IsLocalFileSystemWebService(base.Url) == true) 
                            && (this.useDefaultCredentialsSetExplicitly == false)) 
                            && (this.IsLocalFileSystemWebService(value) == false))) {
                    base.UseDefaultCredentials = false;
                }
                base.Url = value;
            }
        }
        
        public new bool UseDefaultCredentials {
            get {
                return base.UseDefaultCredentials;
            }
            set {
                base.UseDefaultCredentials = value;
                this.useDefaultCredentialsSetExplicitly = true;
            }
        }
        
        public event ObterNotasFiscaisPorPeriodoCompletedEventHandler ObterNotasFiscaisPorPeriodoCompleted;
        
        public event ObterNotasFiscaisNaoLidasCompletedEventHandler ObterNotasFiscaisNaoLidasCompleted;
        
        public event ObterRegistrosTransportePorPeriodoCompletedEventHandler ObterRegistrosTransportePorPeriodoCompleted;
        
        public event ObterRegistrosTransporteNaoLidosCompletedEventHandler ObterRegistrosTransporteNaoLidosCompleted;
        
        public event RegistrarDadosLidosCompletedEventHandler RegistrarDadosLidosCompleted;
        
        public event RegistrarConhecimentoTransporteCompletedEventHandler RegistrarConhecimentoTransporteCompleted;
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dadostransportes.example/ObterNotasFiscaisPorPeriodo", RequestElementName="ObterNotasFiscaisPorPeriodoRequest", RequestNamespace="http://www.dadostransportes.example/", ResponseNamespace="http://www.dadostransportes.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public MensagemRetorno ObterNotasFiscaisPorPeriodo(DadosAutenticacao DadosAutenticacao, System.DateTime De, System.DateTime Ate, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] NotasFiscais) {
            object[] results = this.Invoke("ObterNotasFiscaisPorPeriodo", new object[] {
                        DadosAutenticacao,
                        De,
                        Ate});
            NotasFiscais = ((byte[])(results[1]));
            return ((MensagemRetorno)(results[0]));
        }
        
        public void ObterNotasFiscaisPorPeriodoAsync(DadosAutenticacao DadosAutenticacao, System.DateTime De, System.DateTime Ate) {
            this.ObterNotasFiscaisPorPeriodoAsync(DadosAutenticacao, De, Ate, null);
        }
        
        public void ObterNotasFiscaisPorPeriodoAsync(DadosAutenticacao DadosAutenticacao, System.DateTime De, System.DateTime Ate, object userState) {
            if ((this.ObterNotasFiscaisPorPeriodoOperationCompleted == null)) {
                this.ObterNotasFiscaisPorPeriodoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObterNotasFiscaisPorPeriodoOperationCompleted);
            }
            this.InvokeAsync("ObterNotasFiscaisPorPeriodo", new object[] {
                        DadosAutenticacao,
                        De,
                        Ate}, this.ObterNotasFiscaisPorPeriodoOperationCompleted, userState);
        }
        
        private void OnObterNotasFiscaisPorPeriodoOperationCompleted(object arg) {
            if ((this.ObterNotasFiscaisPorPeriodoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObterNotasFiscaisPorPeriodoCompleted(this, new ObterNotasFiscaisPorPeriodoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dadostransportes.example/ObterNotasFiscaisNaoLidas", RequestElementName="ObterNotasFiscaisNaoLidasRequest", RequestNamespace="http://www.dadostransportes.example/", ResponseNamespace="http://www.dadostransportes.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public MensagemRetorno ObterNotasFiscaisNaoLidas(DadosAutenticacao DadosAutenticacao, [System.Xml.Serialization.XmlElementAttribute(DataType="base64Binary")] out byte[] NotasFiscais, out string Protocolo) {
            object[] results = this.Invoke("ObterNotasFiscaisNaoLidas", new object[] {
                        DadosAutenticacao});
            NotasFiscais = ((byte[])(results[1]));
            Protocolo = ((string)(results[2]));
            return ((MensagemRetorno)(results[0]));
        }
        
        public void ObterNotasFiscaisNaoLidasAsync(DadosAutenticacao DadosAutenticacao) {
            this.ObterNotasFiscaisNaoLidasAsync(DadosAutenticacao, null);
        }
        
        public void ObterNotasFiscaisNaoLidasAsync(DadosAutenticacao DadosAutenticacao, object userState) {
            if ((this.ObterNotasFiscaisNaoLidasOperationCompleted == null)) {
                this.ObterNotasFiscaisNaoLidasOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObterNotasFiscaisNaoLidasOperationCompleted);
            }
            this.InvokeAsync("ObterNotasFiscaisNaoLidas", new object[] {
                        DadosAutenticacao}, this.ObterNotasFiscaisNaoLidasOperationCompleted, userState);
        }
        
        private void OnObterNotasFiscaisNaoLidasOperationCompleted(object arg) {
            if ((this.ObterNotasFiscaisNaoLidasCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObterNotasFiscaisNaoLidasCompleted(this, new ObterNotasFiscaisNaoLidasCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dadostransportes.example/ObterRegistrosTransportePorPeriodo", RequestElementName="ObterRegistrosTransportePorPeriodoRequest", RequestNamespace="http://www.dadostransportes.example/", ResponseNamespace="http://www.dadostransportes.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public MensagemRetorno ObterRegistrosTransportePorPeriodo(DadosAutenticacao DadosAutenticacao, System.DateTime De, System.DateTime Ate, out RegistroTransporte[] RegistrosTransporte) {
            object[] results = this.Invoke("ObterRegistrosTransportePorPeriodo", new object[] {
                        DadosAutenticacao,
                        De,
                        Ate});
            RegistrosTransporte = ((RegistroTransporte[])(results[1]));
            return ((MensagemRetorno)(results[0]));
        }
        
        public void ObterRegistrosTransportePorPeriodoAsync(DadosAutenticacao DadosAutenticacao, System.DateTime De, System.DateTime Ate) {
            this.ObterRegistrosTransportePorPeriodoAsync(DadosAutenticacao, De, Ate, null);
        }
        
        public void ObterRegistrosTransportePorPeriodoAsync(DadosAutenticacao DadosAutenticacao, System.DateTime De, System.DateTime Ate, object userState) {
            if ((this.ObterRegistrosTransportePorPeriodoOperationCompleted == null)) {
                this.ObterRegistrosTransportePorPeriodoOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObterRegistrosTransportePorPeriodoOperationCompleted);
            }
            this.InvokeAsync("ObterRegistrosTransportePorPeriodo", new object[] {
                        DadosAutenticacao,
                        De,
                        Ate}, this.ObterRegistrosTransportePorPeriodoOperationCompleted, userState);
        }
        
        private void OnObterRegistrosTransportePorPeriodoOperationCompleted(object arg) {
            if ((this.ObterRegistrosTransportePorPeriodoCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObterRegistrosTransportePorPeriodoCompleted(this, new ObterRegistrosTransportePorPeriodoCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dadostransportes.example/ObterRegistrosTransporteNaoLidos", RequestElementName="ObterRegistrosTransporteNaoLidosRequest", RequestNamespace="http://www.dadostransportes.example/", ResponseNamespace="http://www.dadostransportes.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public MensagemRetorno ObterRegistrosTransporteNaoLidos(DadosAutenticacao DadosAutenticacao, out RegistroTransporte[] RegistrosTransporte, out string Protocolo) {
            object[] results = this.Invoke("ObterRegistrosTransporteNaoLidos", new object[] {
                        DadosAutenticacao});
            RegistrosTransporte = ((RegistroTransporte[])(results[1]));
            Protocolo = ((string)(results[2]));
            return ((MensagemRetorno)(results[0]));
        }
        
        public void ObterRegistrosTransporteNaoLidosAsync(DadosAutenticacao DadosAutenticacao) {
            this.ObterRegistrosTransporteNaoLidosAsync(DadosAutenticacao, null);
        }
        
        public void ObterRegistrosTransporteNaoLidosAsync(DadosAutenticacao DadosAutenticacao, object userState) {
            if ((this.ObterRegistrosTransporteNaoLidosOperationCompleted == null)) {
                this.ObterRegistrosTransporteNaoLidosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnObterRegistrosTransporteNaoLidosOperationCompleted);
            }
            this.InvokeAsync("ObterRegistrosTransporteNaoLidos", new object[] {
                        DadosAutenticacao}, this.ObterRegistrosTransporteNaoLidosOperationCompleted, userState);
        }
        
        private void OnObterRegistrosTransporteNaoLidosOperationCompleted(object arg) {
            if ((this.ObterRegistrosTransporteNaoLidosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.ObterRegistrosTransporteNaoLidosCompleted(this, new ObterRegistrosTransporteNaoLidosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dadostransportes.example/RegistrarDadosLidos", RequestElementName="RegistrarDadosLidosRequest", RequestNamespace="http://www.dadostransportes.example/", ResponseNamespace="http://www.dadostransportes.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public MensagemRetorno RegistrarDadosLidos(DadosAutenticacao DadosAutenticacao, string Protocolo) {
            object[] results = this.Invoke("RegistrarDadosLidos", new object[] {
                        DadosAutenticacao,
                        Protocolo});
            return ((MensagemRetorno)(results[0]));
        }
        
        public void RegistrarDadosLidosAsync(DadosAutenticacao DadosAutenticacao, string Protocolo) {
            this.RegistrarDadosLidosAsync(DadosAutenticacao, Protocolo, null);
        }
        
        public void RegistrarDadosLidosAsync(DadosAutenticacao DadosAutenticacao, string Protocolo, object userState) {
            if ((this.RegistrarDadosLidosOperationCompleted == null)) {
                this.RegistrarDadosLidosOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegistrarDadosLidosOperationCompleted);
            }
            this.InvokeAsync("RegistrarDadosLidos", new object[] {
                        DadosAutenticacao,
                        Protocolo}, this.RegistrarDadosLidosOperationCompleted, userState);
        }
        
        private void OnRegistrarDadosLidosOperationCompleted(object arg) {
            if ((this.RegistrarDadosLidosCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegistrarDadosLidosCompleted(this, new RegistrarDadosLidosCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        [System.Web.Services.Protocols.SoapDocumentMethodAttribute("http://www.dadostransportes.example/RegistrarConhecimentoTransporte", RequestElementName="RegistrarConhecimentoTransporteRequest", RequestNamespace="http://www.dadostransportes.example/", ResponseNamespace="http://www.dadostransportes.example/", Use=System.Web.Services.Description.SoapBindingUse.Literal, ParameterStyle=System.Web.Services.Protocols.SoapParameterStyle.Wrapped)]
        [return: System.Xml.Serialization.XmlElementAttribute("MensagemRetorno")]
        public MensagemRetorno RegistrarConhecimentoTransporte(DadosAutenticacao DadosAutenticacao, string NotaFiscal, string ConhecimentoTransporte, string DataHoraAutorizacao, string IdentificacaoCarro, decimal Valor) {
            object[] results = this.Invoke("RegistrarConhecimentoTransporte", new object[] {
                        DadosAutenticacao,
                        NotaFiscal,
                        ConhecimentoTransporte,
                        DataHoraAutorizacao,
                        IdentificacaoCarro,
                        Valor});
            return ((MensagemRetorno)(results[0]));
        }
        
        public void RegistrarConhecimentoTransporteAsync(DadosAutenticacao DadosAutenticacao, string NotaFiscal, string ConhecimentoTransporte, string DataHoraAutorizacao, string IdentificacaoCarro, decimal Valor) {
            this.RegistrarConhecimentoTransporteAsync(DadosAutenticacao, NotaFiscal, ConhecimentoTransporte, DataHoraAutorizacao, IdentificacaoCarro, Valor, null);
        }
        
        public void RegistrarConhecimentoTransporteAsync(DadosAutenticacao DadosAutenticacao, string NotaFiscal, string ConhecimentoTransporte, string DataHoraAutorizacao, string IdentificacaoCarro, decimal Valor, object userState) {
            if ((this.RegistrarConhecimentoTransporteOperationCompleted == null)) {
                this.RegistrarConhecimentoTransporteOperationCompleted = new System.Threading.SendOrPostCallback(this.OnRegistrarConhecimentoTransporteOperationCompleted);
            }
            this.InvokeAsync("RegistrarConhecimentoTransporte", new object[] {
                        DadosAutenticacao,
                        NotaFiscal,
                        ConhecimentoTransporte,
                        DataHoraAutorizacao,
                        IdentificacaoCarro,
                        Valor}, this.RegistrarConhecimentoTransporteOperationCompleted, userState);
        }
        
        private void OnRegistrarConhecimentoTransporteOperationCompleted(object arg) {
            if ((this.RegistrarConhecimentoTransporteCompleted != null)) {
                System.Web.Services.Protocols.InvokeCompletedEventArgs invokeArgs = ((System.Web.Services.Protocols.InvokeCompletedEventArgs)(arg));
                this.RegistrarConhecimentoTransporteCompleted(this, new RegistrarConhecimentoTransporteCompletedEventArgs(invokeArgs.Results, invokeArgs.Error, invokeArgs.Cancelled, invokeArgs.UserState));
            }
        }
        
        public new void CancelAsync(object userState) {
            base.CancelAsync(userState);
        }
        
        private bool IsLocalFileSystemWebService(string url) {
            if (((url == null) 
                        || (url == string.Empty))) {
                return false;
            }
            System.Uri wsUri = new System.Uri(url);
            if (((wsUri.Port >= 1024) 
                        && (string.Compare(wsUri.Host, "localHost", System.StringComparison.OrdinalIgnoreCase) == 0))) {
                return true;
            }
            return false;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dadostransportes.example/")]
    public class DadosAutenticacao {
        
        private string usuarioField;
        
        private string senhaField;
        
        private string codTransportadoraField;
        
        public string Usuario {
            get {
                return this.usuarioField;
            }
            set {
                this.usuarioField = value;
            }
        }
        
        public string Senha {
            get {
                return this.senhaField;
            }
            set {
                this.senhaField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="integer")]
        public string CodTransportadora {
            get {
                return this.codTransportadoraField;
            }
            set {
                this.codTransportadoraField = value;
            }
        }
    }
}
