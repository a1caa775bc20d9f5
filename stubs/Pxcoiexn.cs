// Stand-in for the in-house framework Altavex.Pxc.Pxcoiexn, which can't be had here:
// only the members this project calls.
using System;
using System.Transactions;

namespace Altavex.Pxc.Pxcoiexn
{
    public class Mensagem
    {
        protected string mensagem;

        public Mensagem()
        {
        }

        public Mensagem(Exception ex)
        {
            this.mensagem = ex.Message;
        }

        public override string ToString()
        {
            return this.mensagem;
        }
    }

    public class CampoObrigatorioMensagem : Mensagem
    {
        public CampoObrigatorioMensagem(string campo)
        {
            this.mensagem = string.Format("Campo {0} obrigatório.", campo);
        }
    }

    public class OperacaoRealizadaMensagem : Mensagem
    {
        public OperacaoRealizadaMensagem() : this("Operação")
        {
        }

        public OperacaoRealizadaMensagem(string operacao)
        {
            this.mensagem = string.Format("{0} realizada com sucesso.", operacao);
        }
    }

    public class Retorno<T>
    {
        public bool Ok { get; set; }

        public T Dados { get; set; }

        public Mensagem Mensagem { get; set; }
    }

    public class Campo<T>
    {
        private T conteudo;

        public bool TemConteudo { get; private set; }

        public T Conteudo
        {
            get { return this.conteudo; }
            set { this.conteudo = value; this.TemConteudo = true; }
        }
    }

    public static class Infra
    {
        public static T InstanciarBD<T>() where T : new()
        {
            return new T();
        }

        public static Retorno<T> RetornarSucesso<T>(T dados, Mensagem mensagem)
        {
            return new Retorno<T> { Ok = true, Dados = dados, Mensagem = mensagem };
        }

        public static Retorno<T> RetornarFalha<T>(Mensagem mensagem)
        {
            return new Retorno<T> { Mensagem = mensagem };
        }

        public static EscopoTransacional CriarEscopoTransacional()
        {
            return new EscopoTransacional();
        }
    }

    public class EscopoTransacional : IDisposable
    {
        private readonly TransactionScope escopo = new TransactionScope();

        public void EfetivarTransacao()
        {
            this.escopo.Complete();
        }

        public void Dispose()
        {
            this.escopo.Dispose();
        }
    }
}

namespace Altavex.Pxc.Pxcoiexn.RN
{
    public class AplicacaoRegraNegocio
    {
    }
}
