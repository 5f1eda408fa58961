namespace DorleLio.NorveTor {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="NorveTor.IIntegracao")]
    public interface IIntegracao {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIntegracao/DoWork", ReplyAction="http://tempuri.org/IIntegracao/DoWorkResponse")]
        void DoWork();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIntegracao/DoWork", ReplyAction="http://tempuri.org/IIntegracao/DoWorkResponse")]
        System.Threading.Tasks.Task DoWorkAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIntegracao/GetPedagios", ReplyAction="http://tempuri.org/IIntegracao/GetPedagiosResponse")]
        string GetPedagios(string dataUltimaBusca);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IIntegracao/GetPedagios", ReplyAction="http://tempuri.org/IIntegracao/GetPedagiosResponse")]
        System.Threading.Tasks.Task<string> GetPedagiosAsync(string dataUltimaBusca);
    }
}
