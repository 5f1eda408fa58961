/*
 * Business-layer access to a few tables through the repository. It reads and writes back a single
 * settings row and looks up a branch by CNPJ. It also defines the input shape for a client: a
 * user, a password and a list of environments with version numbers.
 */
using System.Linq;

namespace BLL
{
    public class AboutJetclass
    {
        private readonly DAL.Repositorio.Repositorio repositorio = new DAL.Repositorio.Repositorio();

        public Model.AboutJetclass buscar()
        {
            // Single() throws when the table has no row or more than one, so exactly one row must
            // exist.
            return this.repositorio.consultar<Model.AboutJetclass>("select * from aboutjetclass").Single();
        }

        public void atualizar(Model.AboutJetclass model)
        {
            // Writes back every simple property and matches the row by the model's id, so the
            // model should come from buscar.
            this.repositorio.atualizar(model);
        }
    }

    public class Filial
    {
        public Model.Filial buscarFilial(string cnpj)
        {
            // Returns the first matching row; when there is none it throws with the CNPJ in the
            // message instead of returning null.
            return new DAL.Repositorio.Repositorio().consultar<Model.Filial>("select * from filial where cnpj = @p0", cnpj).FirstOrDefault()
                ?? throw new System.Exception(string.Format("Nenhuma filial com o CNPJ {0}.", cnpj));
        }
    }
}

namespace BLL.NorveTor.Entrada
{
    /// <summary>
    /// O que setcliente recebe: o acesso e os ambientes desta instalação.
    /// </summary>
    public class Cliente
    {
        public Cliente()
        {
            // Starts the list empty so environments can be added without a null check.
            this.clienteAmbiente = new System.Collections.Generic.List<ClienteAmbiente>();
        }

        public string usuario { get; set; }
        public string senha { get; set; }
        public System.Collections.Generic.List<ClienteAmbiente> clienteAmbiente { get; set; }
    }

    public class ClienteAmbiente
    {
        public int versao { get; set; }
        public int release { get; set; }
        public int subRelease { get; set; }
        public int tipoAmbiente { get; set; }
    }
}
