/*
 * Builds Mensagem text from a TipoFalha; for CampoInvalido it names the field given first in
 * parametro, which must be non-empty.
 */
using Altavex.Pxc.Pxcoiexn;

namespace Altavex.Pxc.Pxcst1xn
{
    public class MensagemTabela1 : Mensagem
    {
        public MensagemTabela1(TipoFalha tipoFalha, params string[] parametro)
        {
            switch (tipoFalha)
            {
                case TipoFalha.CampoInvalido:
                    this.mensagem = string.Format("Campo {0} inválido.", parametro[0]);
                    break;
            }
        }
    }
}
