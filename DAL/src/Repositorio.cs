/*
 * SQL helper over Entity Framework's raw query and command calls. consultar and executar convert
 * their values with parametros and run through executa. executa uses the transaction's context
 * when there is one, and otherwise a new context per call. inserir and atualizar build their SQL
 * by reflection from the type name and its simple properties. Subclasses add specific queries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace DAL.Repositorio
{
    /// <summary>
    /// Executa SQL com os valores como parâmetros @p0, @p1...; com uma Transacao trabalha dentro dela,
    /// sem ela abre um contexto por comando. Tabela e colunas são os nomes da classe e das propriedades
    /// em minúsculas.
    /// </summary>
    public class Repositorio
    {
        /// <summary>
        /// Null with the parameterless constructor, which makes executa open a new context per
        /// command.
        /// </summary>
        private readonly Transacao transacao;

        public Repositorio()
        {
        }

        public Repositorio(Transacao transacao)
        {
            this.transacao = transacao;
        }

        public List<T> consultar<T>(string sql, params object[] valores)
        {
            // ToList runs the query before the context is disposed. Columns map to properties by
            // name, or to the value itself for a scalar T.
            return this.executa(c => c.Database.SqlQuery<T>(sql, parametros(valores)).ToList());
        }

        public int executar(string sql, params object[] valores)
        {
            return this.executa(c => c.Database.ExecuteSqlCommand(sql, parametros(valores)));
        }

        /// <summary>
        /// Insere as propriedades simples da entidade; um id zero fica para a sequência da tabela e
        /// volta preenchido.
        /// </summary>
        public T inserir<T>(T entidade)
        {
            var id = chave(typeof(T));
            // Only a boxed long 0 drops the id. Id 0L leaves id out of the column list and
            // "returning id" yields the sequence value; id 5L is inserted as 5 and returns 5.
            var propriedades = colunas(typeof(T)).Where(p => p != id || !Equals(p.GetValue(entidade), 0L)).ToList();
            // Parameters are numbered by position in the filtered list, and valores follows the
            // same order.
            var sql = string.Format("insert into {0} ({1}) values ({2})", typeof(T).Name.ToLower(),
                string.Join(", ", propriedades.Select(p => p.Name.ToLower())),
                string.Join(", ", propriedades.Select((p, i) => "@p" + i)));
            var valores = propriedades.Select(p => p.GetValue(entidade)).ToArray();

            // A type with no id property gets a plain insert and nothing is read back.
            if (id == null)
            {
                this.executar(sql, valores);
            }
            else
            {
                // The value read back is a long, so the id property must be a long for SetValue to
                // accept it.
                id.SetValue(entidade, this.consultar<long>(sql + " returning id", valores).Single());
            }
            return entidade;
        }

        public void atualizar<T>(T entidade)
        {
            var id = chave(typeof(T));
            var propriedades = colunas(typeof(T)).Where(p => p != id).ToList();
            // The id parameter is numbered last. For properties id, a, b this gives "update t set
            // a = @p0, b = @p1 where id = @p2".
            var sql = string.Format("update {0} set {1} where id = @p{2}", typeof(T).Name.ToLower(),
                string.Join(", ", propriedades.Select((p, i) => p.Name.ToLower() + " = @p" + i)), propriedades.Count);
            this.executar(sql, propriedades.Select(p => p.GetValue(entidade)).Concat(new[] { id.GetValue(entidade) }).ToArray());
        }

        private static PropertyInfo chave(Type tipo)
        {
            // Case-insensitive, so both "id" and "Id" are found.
            return tipo.GetProperty("id", BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
        }

        private static IEnumerable<PropertyInfo> colunas(Type tipo)
        {
            // Value types include nullable ones and enums; classes and collections are skipped.
            return tipo.GetProperties().Where(p => p.PropertyType.IsValueType || p.PropertyType == typeof(string) || p.PropertyType == typeof(byte[]));
        }

        private static object[] parametros(object[] valores)
        {
            // Enums go to the database as their int value.
            return valores.Select(v => v is Enum ? Convert.ToInt32(v) : v).ToArray();
        }

        private TResultado executa<TResultado>(Func<Contexto, TResultado> comando)
        {
            if (this.transacao != null)
            {
                // This context is not disposed here; the Transacao owns it.
                return comando(this.transacao.contexto);
            }
            using (var contexto = new Contexto())
            {
                return comando(contexto);
            }
        }
    }

    public class Conhecimento : Repositorio
    {
        public Conhecimento(Transacao transacao)
            : base(transacao)
        {
        }

        public Model.Conhecimento buscarPorChave(string chave)
        {
            return this.consultar<Model.Conhecimento>("select * from conhecimento where chaveacesso = @p0", chave).FirstOrDefault();
        }
    }
}

namespace DAL.Repositorio.Arquivo
{
    public class ArquivoBinario : Repositorio
    {
        public long sequence()
        {
            // Calling nextval consumes the value even if it goes unused.
            return this.consultar<long>("select nextval('arquivobinario_id_seq')").Single();
        }
    }
}
