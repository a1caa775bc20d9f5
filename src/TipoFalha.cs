/*
 * Lists the failure kinds that MensagemTabela1 turns into message text.
 */
namespace Altavex.Pxc.Pxcst1xn
{
    public enum TipoFalha
    {
        CampoInvalido
    }
}
