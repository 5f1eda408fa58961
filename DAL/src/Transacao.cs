using System;
using System.Data.Entity;

namespace DAL
{
    /// <summary>
    /// Um contexto com a sua transação; os repositórios criados com ela trabalham dentro dela.
    /// </summary>
    public class Transacao : IDisposable
    {
        private DbContextTransaction transacao;

        public Contexto contexto { get; private set; }

        public Transacao begin()
        {
            this.contexto = new Contexto();
            this.transacao = this.contexto.Database.BeginTransaction();
            return this;
        }

        public void commit()
        {
            this.transacao.Commit();
        }

        public void rollback()
        {
            this.transacao.Rollback();
        }

        public void Dispose()
        {
            this.transacao.Dispose();
            this.contexto.Dispose();
        }
    }
}
