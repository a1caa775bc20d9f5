/*
 * Runs parameterized SQL against TABELA1 and wraps each outcome in a Retorno. The four public
 * methods pass their statement and a reading or counting callback to Executar. Executar binds
 * CODIGO and NOME from the TOTabela1, runs the callback, and turns its result or any exception
 * into success or failure.
 */
using System;
using System.Collections.Generic;
using Altavex.Pxc.Pxcbtoxn;
using Altavex.Pxc.Pxcoiexn;
using Npgsql;

namespace Altavex.Pxc.Pxcqt1xn
{
    /// <summary>
    /// Data access for TABELA1 on PostgreSQL, connected through PXC_CONEXAO. Each command opens its
    /// own connection, which enlists in the ambient transaction scope.
    /// </summary>
    public class BDTabela1
    {
        public Retorno<List<TOTabela1>> Listar(TOTabela1 toTabela1)
        {
            // A NULL parameter makes its condition true, so an empty field matches every row. For
            // example, CODIGO 9001 with no NOME lists only row 9001, and an empty TOTabela1 lists
            // all rows in CODIGO order.
            const string sql = "SELECT CODIGO, NOME FROM TABELA1 WHERE (@CODIGO::integer IS NULL OR CODIGO = @CODIGO)"
                + " AND (@NOME::varchar IS NULL OR NOME = @NOME) ORDER BY CODIGO";

            return this.Executar(sql, toTabela1, comando =>
            {
                // The rows are read into a list inside the callback because Executar disposes the
                // connection as soon as the callback returns.
                var lista = new List<TOTabela1>();

                using (var leitor = comando.ExecuteReader())
                {
                    while (leitor.Read())
                    {
                        var linha = new TOTabela1();
                        linha.Codigo.Conteudo = leitor.GetInt32(0);
                        // The as cast turns a database NULL in NOME into null instead of throwing.
                        linha.Nome.Conteudo = leitor[1] as string;
                        lista.Add(linha);
                    }
                }

                return lista;
            });
        }

        public Retorno<int> Incluir(TOTabela1 toTabela1)
        {
            return this.Executar("INSERT INTO TABELA1 (CODIGO, NOME) VALUES (@CODIGO, @NOME)", toTabela1, comando => comando.ExecuteNonQuery());
        }

        /// <summary>
        /// ExecuteNonQuery yields the affected row count, so a CODIGO that matches nothing gives
        /// success with 0 here and in Excluir.
        /// </summary>
        public Retorno<int> Alterar(TOTabela1 toTabela1)
        {
            return this.Executar("UPDATE TABELA1 SET NOME = @NOME WHERE CODIGO = @CODIGO", toTabela1, comando => comando.ExecuteNonQuery());
        }

        public Retorno<int> Excluir(TOTabela1 toTabela1)
        {
            return this.Executar("DELETE FROM TABELA1 WHERE CODIGO = @CODIGO", toTabela1, comando => comando.ExecuteNonQuery());
        }

        private Retorno<T> Executar<T>(string sql, TOTabela1 toTabela1, Func<NpgsqlCommand, T> executar)
        {
            try
            {
                using (var conexao = new NpgsqlConnection(Environment.GetEnvironmentVariable("PXC_CONEXAO")))
                using (var comando = new NpgsqlCommand(sql, conexao))
                {
                    conexao.Open();
                    comando.Parameters.AddWithValue("CODIGO", Valor(toTabela1.Codigo));
                    comando.Parameters.AddWithValue("NOME", Valor(toTabela1.Nome));
                    return Infra.RetornarSucesso(executar(comando), new OperacaoRealizadaMensagem());
                }
            }
            catch (Exception ex)
            {
                // Any exception, from opening the connection to running the statement, becomes a
                // failed Retorno that carries the exception and default data.
                return Infra.RetornarFalha<T>(new Mensagem(ex));
            }
        }

        private static object Valor<T>(Campo<T> campo)
        {
            // A field never set and a field set to null both bind as NULL.
            return campo.TemConteudo ? (object)campo.Conteudo ?? DBNull.Value : DBNull.Value;
        }
    }
}
