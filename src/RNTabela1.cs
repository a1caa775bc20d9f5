/*
 * Business rules for TOTabela1 records: each public method obtains a BDTabela1 from Infra, hands
 * the database work to it and wraps the outcome in a Retorno. Listar reads without a transaction,
 * while Incluir, Alterar and Excluir first require Codigo to have content and then run the
 * database call inside a transactional scope. That scope is committed only when the call reports
 * Ok. Any exception thrown along the way is caught and turned into a failed Retorno built from a
 * Mensagem of the exception, so callers check Ok rather than catching.
 */
using System;
using System.Collections.Generic;
using Altavex.Pxc.Pxcbtoxn;
using Altavex.Pxc.Pxcoiexn;
using Altavex.Pxc.Pxcoiexn.RN;
using Altavex.Pxc.Pxcqt1xn;

namespace Altavex.Pxc.Pxcst1xn
{
    public class RNTabela1 : AplicacaoRegraNegocio
    {
        public Retorno<List<TOTabela1>> Listar(TOTabela1 toTabela1)
        {
            try
            {
                var bdTabela1 = Infra.InstanciarBD<BDTabela1>();
                var retorno = bdTabela1.Listar(toTabela1);

                // A database failure is passed on with its own message; on success that message is
                // replaced by a generic operation-completed message.
                if (!retorno.Ok)
                {
                    return Infra.RetornarFalha<List<TOTabela1>>(retorno.Mensagem);
                }

                return Infra.RetornarSucesso(retorno.Dados, new OperacaoRealizadaMensagem());
            }
            catch (Exception ex)
            {
                // This catch also covers a failure of InstanciarBD itself, not only of the
                // database call.
                return Infra.RetornarFalha<List<TOTabela1>>(new Mensagem(ex));
            }
        }

        public Retorno<int> Incluir(TOTabela1 toTabela1)
        {
            try
            {
                // The check runs before any database object or scope is created, so a missing code
                // never reaches the database.
                if (!toTabela1.Codigo.TemConteudo)
                {
                    return Infra.RetornarFalha<int>(new CampoObrigatorioMensagem("CODIGO"));
                }

                var bdTabela1 = Infra.InstanciarBD<BDTabela1>();
                Retorno<int> retorno;

                using (var escopo = Infra.CriarEscopoTransacional())
                {
                    retorno = bdTabela1.Incluir(toTabela1);

                    if (!retorno.Ok)
                    {
                        // Returning here leaves the using block before EfetivarTransacao, so the
                        // scope is disposed without that call.
                        return Infra.RetornarFalha<int>(retorno.Mensagem);
                    }

                    escopo.EfetivarTransacao();
                }

                // retorno.Dados is the int produced by BDTabela1.Incluir, handed back unchanged.
                return Infra.RetornarSucesso(retorno.Dados, new OperacaoRealizadaMensagem("Inclusão"));
            }
            catch (Exception ex)
            {
                return Infra.RetornarFalha<int>(new Mensagem(ex));
            }
        }

        public Retorno<int> Alterar(TOTabela1 toTabela1)
        {
            try
            {
                if (!toTabela1.Codigo.TemConteudo)
                {
                    return Infra.RetornarFalha<int>(new CampoObrigatorioMensagem("CODIGO"));
                }

                var bdTabela1 = Infra.InstanciarBD<BDTabela1>();
                Retorno<int> retorno;

                using (var escopo = Infra.CriarEscopoTransacional())
                {
                    retorno = bdTabela1.Alterar(toTabela1);

                    if (!retorno.Ok)
                    {
                        return Infra.RetornarFalha<int>(retorno.Mensagem);
                    }

                    escopo.EfetivarTransacao();
                }

                return Infra.RetornarSucesso(retorno.Dados, new OperacaoRealizadaMensagem("Alteração"));
            }
            catch (Exception ex)
            {
                return Infra.RetornarFalha<int>(new Mensagem(ex));
            }
        }

        public Retorno<int> Excluir(TOTabela1 toTabela1)
        {
            try
            {
                if (!toTabela1.Codigo.TemConteudo)
                {
                    return Infra.RetornarFalha<int>(new CampoObrigatorioMensagem("CODIGO"));
                }

                var bdTabela1 = Infra.InstanciarBD<BDTabela1>();
                Retorno<int> retorno;
                
                using (var escopo = Infra.CriarEscopoTransacional())
                {
                    retorno = bdTabela1.Excluir(toTabela1);

                    if (!retorno.Ok)
                    {
                        return Infra.RetornarFalha<int>(retorno.Mensagem);
                    }

                    // This uses the same commit-on-Ok pattern as Incluir and Alterar; only the
                    // database call and the label given to OperacaoRealizadaMensagem differ.
                    escopo.EfetivarTransacao();
                    
                }

                return Infra.RetornarSucesso(retorno.Dados, new OperacaoRealizadaMensagem("Exclusão"));
            }
            catch (Exception ex)
            {
                return Infra.RetornarFalha<int>(new Mensagem(ex));
            }
        }
    }
}
