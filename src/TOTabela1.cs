/*
 * Holds one TABELA1 row or filter as CODIGO and NOME fields.
 */
using Altavex.Pxc.Pxcoiexn;

namespace Altavex.Pxc.Pxcbtoxn
{
    public class TOTabela1
    {
        public Campo<int> Codigo { get; } = new Campo<int>();

        public Campo<string> Nome { get; } = new Campo<string>();
    }
}
