namespace DorleLio.LorsanexWS {
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ObterNotasFiscaisNaoLidasCompletedEventHandler(object sender, ObterNotasFiscaisNaoLidasCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ObterNotasFiscaisPorPeriodoCompletedEventHandler(object sender, ObterNotasFiscaisPorPeriodoCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ObterRegistrosTransporteNaoLidosCompletedEventHandler(object sender, ObterRegistrosTransporteNaoLidosCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void ObterRegistrosTransportePorPeriodoCompletedEventHandler(object sender, ObterRegistrosTransportePorPeriodoCompletedEventArgs e);

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void RegistrarConhecimentoTransporteCompletedEventHandler(object sender, RegistrarConhecimentoTransporteCompletedEventArgs e);
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.7.3062.0")]
    public delegate void RegistrarDadosLidosCompletedEventHandler(object sender, RegistrarDadosLidosCompletedEventArgs e);
}
