/*
 * Like FormMbox1(string), but with a title above the centred OK button.
 */
namespace CS02
{
    /// <summary>
    /// 題名付きのお知らせボックス（OK のみ）
    /// </summary>
    public class FormMbox5 : FormMbox1
    {
        public FormMbox5(string Title, string Msg)
            : base(Title, Msg, "OK", null)
        {
        }
    }
}
