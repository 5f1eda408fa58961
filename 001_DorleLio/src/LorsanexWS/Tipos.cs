namespace DorleLio.LorsanexWS {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dadostransportes.example/")]
    public class MensagemRetorno {
        
        private string codigoField;
        
        private string mensagemField;
        
        public string Codigo {
            get {
                return this.codigoField;
            }
            set {
                this.codigoField = value;
            }
        }
        
        public string Mensagem {
            get {
                return this.mensagemField;
            }
            set {
                this.mensagemField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.7.3221.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.dadostransportes.example/")]
    public class RegistroTransporte {
        
        private string notaFiscalField;
        
        private string conhecimentoTransporteField;
        
        private string dataHoraAutorizacaoField;
        
        private string identificacaoCarroField;
        
        private decimal valorField;
        
        public string NotaFiscal {
            get {
                return this.notaFiscalField;
            }
            set {
                this.notaFiscalField = value;
            }
        }
        
        public string ConhecimentoTransporte {
            get {
                return this.conhecimentoTransporteField;
            }
            set {
                this.conhecimentoTransporteField = value;
            }
        }
        
        public string DataHoraAutorizacao {
            get {
                return this.dataHoraAutorizacaoField;
            }
            set {
                this.dataHoraAutorizacaoField = value;
            }
        }
        
        public string IdentificacaoCarro {
            get {
                return this.identificacaoCarroField;
            }
            set {
                this.identificacaoCarroField = value;
            }
        }
        
        public decimal Valor {
            get {
                return this.valorField;
            }
            set {
                this.valorField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterNotasFiscaisPorPeriodoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ObterNotasFiscaisPorPeriodoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MensagemRetorno Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MensagemRetorno)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public byte[] NotasFiscais {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterNotasFiscaisNaoLidasCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ObterNotasFiscaisNaoLidasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MensagemRetorno Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MensagemRetorno)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public byte[] NotasFiscais {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
        
        /// <remarks/>
        public string Protocolo {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterRegistrosTransportePorPeriodoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ObterRegistrosTransportePorPeriodoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MensagemRetorno Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MensagemRetorno)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public RegistroTransporte[] RegistrosTransporte {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegistroTransporte[])(this.results[1]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterRegistrosTransporteNaoLidosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal ObterRegistrosTransporteNaoLidosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MensagemRetorno Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MensagemRetorno)(this.results[0]));
            }
        }
        
        /// <remarks/>
        public RegistroTransporte[] RegistrosTransporte {
            get {
                this.RaiseExceptionIfNecessary();
                return ((RegistroTransporte[])(this.results[1]));
            }
        }
        
        /// <remarks/>
        public string Protocolo {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[2]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegistrarDadosLidosCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegistrarDadosLidosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MensagemRetorno Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MensagemRetorno)(this.results[0]));
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegistrarConhecimentoTransporteCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        internal RegistrarConhecimentoTransporteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <remarks/>
        public MensagemRetorno Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((MensagemRetorno)(this.results[0]));
            }
        }
    }
}
