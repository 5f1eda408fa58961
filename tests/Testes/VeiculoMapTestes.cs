/*
 * Checks that the Entity Framework store model for the veiculo table matches the live database
 * columns. Both sides become sorted "name length nullable" strings and are compared in order.
 */
using System.Data.Entity.Core.Metadata.Edm;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Xunit;

namespace Testes
{
    public class VeiculoMapTestes : Teste
    {
        [Fact]
        public void modelo_do_contexto_mapeia_veiculo_como_a_tabela_do_banco()
        {
            EntitySet conjunto;
            using (var contexto = new DAL.Contexto())
            {
                // Single throws unless there is exactly one store container and exactly one set
                // mapped to veiculo.
                conjunto = ((IObjectContextAdapter)contexto).ObjectContext.MetadataWorkspace
                    .GetItems<EntityContainer>(DataSpace.SSpace).Single().EntitySets.Single(s => s.Table == "veiculo");
            }
            // A varchar placa of length 7 that is not nullable gives "placa 7 False"; other types
            // leave the length blank.
            var modelo = conjunto.ElementType.Properties
                .Select(p => p.Name + " " + (p.TypeName == "varchar" ? p.MaxLength : null) + " " + p.Nullable).OrderBy(c => c);

            // Coalesce and the case expression produce the same blank length and True/False text
            // as the model side.
            var tabela = banco.consultar<string>("select column_name || ' ' || coalesce(character_maximum_length::text, '') || ' ' || (case is_nullable when 'YES' then 'True' else 'False' end) from information_schema.columns where table_schema = 'public' and table_name = 'veiculo'")
                .OrderBy(c => c);

            Assert.Equal("public", conjunto.Schema);
            Assert.Equal(120, modelo.Count());
            Assert.Equal(tabela, modelo);
        }
    }
}
