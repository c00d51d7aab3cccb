/*
 * Passes the two lines as one message joined by a newline, with no title.
 */
namespace CS02
{
    /// <summary>
    /// ２行メッセージの確認ボックス（はい = 0 / いいえ = 1）
    /// </summary>
    public class FormMbox2 : FormMbox1
    {
        public FormMbox2(string Msg1, string Msg2)
            : base(null, Msg1 + "\n" + Msg2, "はい", "いいえ")
        {
        }
    }
}
