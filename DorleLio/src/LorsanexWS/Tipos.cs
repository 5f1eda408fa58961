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
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public abstract class RetornoCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        protected RetornoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
            this.results = results;
        }
        
        /// <summary>
        /// A MensagemRetorno, que toda operação devolve primeiro.
        /// </summary>
        public MensagemRetorno Result {
            get {
                return this.resultado<MensagemRetorno>(0);
            }
        }
        
        protected T resultado<T>(int indice) {
            this.RaiseExceptionIfNecessary();
            return ((T)(this.results[indice]));
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterNotasFiscaisPorPeriodoCompletedEventArgs : RetornoCompletedEventArgs {
        
        internal ObterNotasFiscaisPorPeriodoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] NotasFiscais {
            get {
                return this.resultado<byte[]>(1);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterNotasFiscaisNaoLidasCompletedEventArgs : RetornoCompletedEventArgs {
        
        internal ObterNotasFiscaisNaoLidasCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public byte[] NotasFiscais {
            get {
                return this.resultado<byte[]>(1);
            }
        }
        
        public string Protocolo {
            get {
                return this.resultado<string>(2);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterRegistrosTransportePorPeriodoCompletedEventArgs : RetornoCompletedEventArgs {
        
        internal ObterRegistrosTransportePorPeriodoCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public RegistroTransporte[] RegistrosTransporte {
            get {
                return this.resultado<RegistroTransporte[]>(1);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class ObterRegistrosTransporteNaoLidosCompletedEventArgs : RetornoCompletedEventArgs {
        
        internal ObterRegistrosTransporteNaoLidosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
        
        public RegistroTransporte[] RegistrosTransporte {
            get {
                return this.resultado<RegistroTransporte[]>(1);
            }
        }
        
        public string Protocolo {
            get {
                return this.resultado<string>(2);
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegistrarDadosLidosCompletedEventArgs : RetornoCompletedEventArgs {
        
        internal RegistrarDadosLidosCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public class RegistrarConhecimentoTransporteCompletedEventArgs : RetornoCompletedEventArgs {
        
        internal RegistrarConhecimentoTransporteCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(results, exception, cancelled, userState) {
        }
    }
}
