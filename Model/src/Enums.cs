namespace Model.Enums
{
    /// <summary>
    /// Situação do arquivo importado: ok enquanto nada foi decidido, c quando criticado, i quando importado.
    /// </summary>
    public enum SituacaoArquivo
    {
        ok,
        c,
        i
    }
}

namespace Model.Enums.Integracao
{
    public enum TipoIntegracao
    {
        NorrotroBR = 1,
        Lorsanex = 2,
        Senior = 3,
        IData = 4
    }

    public enum Ambiente
    {
        Producao = 1,
        Homologacao = 2
    }

    public enum Situacao
    {
        Aguardando = 1,
        Autorizado = 2,
        Enviado = 3
    }

    public enum TipoDocumento
    {
        NFe = 1,
        CTe = 2
    }

    public enum TipoUrl
    {
        RegistrosConhecimentosTransporte = 1,
        ProducaoRecepcao = 2
    }

    public enum TipoXmlEnvio
    {
        EnvioXml = 1,
        DocumentoGerado = 2
    }
}
