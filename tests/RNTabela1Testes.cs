/*
 * Integration tests drive RNTabela1 against the database on row CODIGO 9001 and check data, row
 * counts, messages and failures. xUnit builds a new instance for each test and then calls Dispose,
 * which deletes that row so each test starts without it.
 */
using System;
using Altavex.Pxc.Pxcbtoxn;
using Altavex.Pxc.Pxcst1xn;
using Xunit;

public class RNTabela1Testes : IDisposable
{
    private readonly RNTabela1 rn = new RNTabela1();

    private static TOTabela1 Linha(string nome)
    {
        var to = new TOTabela1();
        to.Codigo.Conteudo = 9001;
        to.Nome.Conteudo = nome;
        return to;
    }

    public void Dispose()
    {
        // A null NOME adds nothing to the match, so only CODIGO selects the row. The result is
        // ignored, so it does not matter whether the test left a row.
        this.rn.Excluir(Linha(null));
    }

    [Fact]
    public void ListarFiltraPelosCamposComConteudo()
    {
        this.rn.Incluir(Linha("A"));
        var retorno = this.rn.Listar(Linha("A"));
        Assert.Equal("Operação realizada com sucesso.", retorno.Mensagem.ToString());
        Assert.Equal(9001, Assert.Single(retorno.Dados).Codigo.Conteudo);
        // Both fields filter, so the stored name A excludes a search for B. The next call's empty
        // TOTabela1 applies no filter.
        Assert.Empty(this.rn.Listar(Linha("B")).Dados);
        Assert.Contains(this.rn.Listar(new TOTabela1()).Dados, to => to.Nome.Conteudo == "A");
    }

    [Fact]
    public void IncluirGravaALinha()
    {
        var retorno = this.rn.Incluir(Linha("A"));
        Assert.True(retorno.Ok);
        Assert.Equal(1, retorno.Dados);
        Assert.Equal("Inclusão realizada com sucesso.", retorno.Mensagem.ToString());
    }

    [Fact]
    public void AlterarTrocaONome()
    {
        this.rn.Incluir(Linha("A"));
        Assert.Equal("Alteração realizada com sucesso.", this.rn.Alterar(Linha("B")).Mensagem.ToString());
        Assert.Single(this.rn.Listar(Linha("B")).Dados);
    }

    [Fact]
    public void ExcluirApagaALinha()
    {
        this.rn.Incluir(Linha("A"));
        var retorno = this.rn.Excluir(Linha(null));
        Assert.Equal(1, retorno.Dados);
        Assert.Equal("Exclusão realizada com sucesso.", retorno.Mensagem.ToString());
        // A null name adds no filter, so this checks that no row with CODIGO 9001 remains.
        Assert.Empty(this.rn.Listar(Linha(null)).Dados);
    }

    [Fact]
    public void MensagemTabela1DizOCampoInvalido()
    {
        Assert.Equal("Campo NOME inválido.", new MensagemTabela1(TipoFalha.CampoInvalido, "NOME").ToString());
    }

    [Fact]
    public void EscritaSemCodigoFalha()
    {
        // None of the three calls sets Codigo, and each is expected to fail with the same
        // required-field message.
        foreach (var retorno in new[] { this.rn.Incluir(new TOTabela1()), this.rn.Alterar(new TOTabela1()), this.rn.Excluir(new TOTabela1()) })
        {
            Assert.False(retorno.Ok);
            Assert.Equal("Campo CODIGO obrigatório.", retorno.Mensagem.ToString());
        }
    }

    [Fact]
    public void IncluirCodigoExistenteFalhaSemAlterarALinha()
    {
        this.rn.Incluir(Linha("A"));
        var retorno = this.rn.Incluir(Linha("B"));
        Assert.False(retorno.Ok);
        // The duplicate insert must fail with the database error code in its message, and the
        // original name A must remain.
        Assert.Contains("23505", retorno.Mensagem.ToString());
        Assert.Equal("A", Assert.Single(this.rn.Listar(Linha(null)).Dados).Nome.Conteudo);
    }
}
