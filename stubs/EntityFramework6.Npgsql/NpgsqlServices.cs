// Stand-in for the EntityFramework6.Npgsql package, which the package registry here does not serve.
// It gives Entity Framework only the provider manifest (PostgreSQL store types for the EDM types the
// models use), so the model can be built; it translates no command trees: the repositories run SQL.
using System;
using System.Data.Common;
using System.Data.Entity.Core.Common;
using System.Data.Entity.Core.Common.CommandTrees;
using System.Data.Entity.Core.Metadata.Edm;
using System.Xml;

namespace Npgsql
{
    public class NpgsqlServices : DbProviderServices
    {
        public static readonly NpgsqlServices Instance = new NpgsqlServices();

        protected override DbCommandDefinition CreateDbCommandDefinition(DbProviderManifest providerManifest, DbCommandTree commandTree)
        {
            throw new NotSupportedException("Este provedor não traduz consultas LINQ nem SaveChanges: use SQL.");
        }

        protected override string GetDbProviderManifestToken(DbConnection connection)
        {
            // This stub returns a fixed token without opening the connection, whereas the real
            // Npgsql provider derives the token from the server's version.
            return "15";
        }

        protected override DbProviderManifest GetDbProviderManifest(string manifestToken)
        {
            return new NpgsqlProviderManifest();
        }
    }

    public class NpgsqlProviderManifest : DbXmlEnabledProviderManifest
    {
        public NpgsqlProviderManifest()
            : base(XmlReader.Create(typeof(NpgsqlProviderManifest).Assembly.GetManifestResourceStream("EntityFramework6.Npgsql.ProviderManifest.xml")))
        {
        }

        protected override XmlReader GetDbInformation(string informationType)
        {
            // This stub throws for every request for store schema information, whereas the real
            // provider manifest returns readers for the store schema definition and mapping.
            throw new NotSupportedException(informationType);
        }

        public override TypeUsage GetEdmType(TypeUsage storeType)
        {
            return TypeUsage.CreateDefaultTypeUsage(PrimitiveType.GetEdmPrimitiveType(((PrimitiveType)storeType.EdmType).PrimitiveTypeKind));
        }

        public override TypeUsage GetStoreType(TypeUsage edmType)
        {
            var tipo = ((PrimitiveType)edmType.EdmType).PrimitiveTypeKind;
            if (tipo == PrimitiveTypeKind.String)
            {
                Facet tamanho;
                if (edmType.Facets.TryGetValue("MaxLength", false, out tamanho) && tamanho.Value is int)
                {
                    return TypeUsage.CreateStringTypeUsage(this.StoreTypeNameToStorePrimitiveType["varchar"], true, false, (int)tamanho.Value);
                }
                return TypeUsage.CreateDefaultTypeUsage(this.StoreTypeNameToStorePrimitiveType["text"]);
            }

            foreach (var armazenado in this.GetStoreTypes())
            {
                if (armazenado.PrimitiveTypeKind == tipo)
                {
                    return TypeUsage.CreateDefaultTypeUsage(armazenado);
                }
            }
            throw new NotSupportedException(tipo.ToString());
        }
    }
}
