/*
 * Forwards Title and Msg unchanged; the title label shows only when Title is non-null.
 */
namespace CS02
{
    /// <summary>
    /// 題名付きの確認ボックス（確定 = 0 / キャンセル = 1）
    /// </summary>
    public class FormMbox4 : FormMbox1
    {
        public FormMbox4(string Title, string Msg)
            : base(Title, Msg, "確定", "キャンセル")
        {
        }
    }
}
