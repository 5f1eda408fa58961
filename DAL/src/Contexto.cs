/*
 * Entity Framework 6 context on the "Contexto" connection string. It loads the mapping
 * configurations from the mapping assembly and sets the keys of four entities by hand.
 * Configuracao registers Npgsql as provider and disables database initialization, so EF never
 * creates or alters the schema.
 */
using System.Data.Entity;

namespace DAL
{
    public class Contexto : DbContext
    {
        public Contexto()
            : base("name=Contexto")
        {
        }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Loads every entity configuration class found in the assembly that contains
            // VeiculoMap.
            modelBuilder.Configurations.AddFromAssembly(typeof(Mapping.VeiculoMap).Assembly);

            modelBuilder.Entity<Model.Pessoa>().HasKey(p => p.cnpjCpfCodigo).Property(p => p.cnpjCpfCodigo).HasMaxLength(20);
            modelBuilder.Entity<Model.Funcionario>().HasKey(f => f.cnpjCpfCodigo).Property(f => f.cnpjCpfCodigo).HasMaxLength(20);
            // Composite key; the order of the anonymous type's members gives the key column order.
            modelBuilder.Entity<Model.VinculoRastreador>().HasKey(v => new { v.grupo, v.empresa, v.cnpjCpfCodigo, v.codigo })
                .Property(v => v.cnpjCpfCodigo).HasMaxLength(20);
            modelBuilder.Entity<Model.Unidade>().HasKey(u => new { u.grupo, u.empresa_id, u.filial_id, u.codigo });
        }
    }

    public class Configuracao : DbConfiguration
    {
        public Configuracao()
        {
            this.SetProviderFactory("Npgsql", Npgsql.NpgsqlFactory.Instance);
            this.SetProviderServices("Npgsql", Npgsql.NpgsqlServices.Instance);
            // A null initializer turns off any schema check or creation.
            this.SetDatabaseInitializer<Contexto>(null);
        }
    }
}
