/*
 * Indexes the WC send buffer; names and order match the RC enum, so each name has the same index,
 * with ENUM_MAX eleven.
 */
namespace CS02
{
    /// <summary>
    /// 送信コマンドWC用列挙
    /// </summary>
    public enum Probe_WC_Send_Enum
    {
        FACTOR_a,
        FACTOR_b,
        FACTOR_c,
        FACTOR_d,
        FACTOR_e,
        FACTOR_f,
        FACTOR_A_GAIN,
        FACTOR_B_OFFSET,
        TEMPERATURE_FACTOR_A,
        TEMPERATURE_FACTOR_B,
        TEMPERATURE_FACTOR_SIG0REF0_C,

        ENUM_MAX
    };
}
