/*
 * Indexes the WM send buffer with the same 27 names and order as the RM enum: three scalar
 * factors, then coefficients A to D for six suffix groups.
 */
namespace CS02
{
    /// <summary>
    /// 送信コマンドWM用列挙
    /// </summary>
    public enum Probe_WM_Send_Enum
    {
        FACTOR_a,
        FACTOR_A_GAIN,
        FACTOR_B_OFFSET,
        /// <summary>
        /// Group g (0 for MINUS40 up to 5 for 60) and letter k (A=0 to D=3) sit at index 3 + 4g +
        /// k; for example B_MINUS20 is 3 + 4 + 1 = 8.
        /// </summary>
        TEMPERATURE_FACTOR_A_MINUS40,
        TEMPERATURE_FACTOR_B_MINUS40,
        TEMPERATURE_FACTOR_C_MINUS40,
        TEMPERATURE_FACTOR_D_MINUS40,
        TEMPERATURE_FACTOR_A_MINUS20,
        TEMPERATURE_FACTOR_B_MINUS20,
        TEMPERATURE_FACTOR_C_MINUS20,
        TEMPERATURE_FACTOR_D_MINUS20,
        TEMPERATURE_FACTOR_A_0,
        TEMPERATURE_FACTOR_B_0,
        TEMPERATURE_FACTOR_C_0,
        TEMPERATURE_FACTOR_D_0,
        TEMPERATURE_FACTOR_A_20,
        TEMPERATURE_FACTOR_B_20,
        TEMPERATURE_FACTOR_C_20,
        TEMPERATURE_FACTOR_D_20,
        TEMPERATURE_FACTOR_A_40,
        TEMPERATURE_FACTOR_B_40,
        TEMPERATURE_FACTOR_C_40,
        TEMPERATURE_FACTOR_D_40,
        TEMPERATURE_FACTOR_A_60,
        TEMPERATURE_FACTOR_B_60,
        TEMPERATURE_FACTOR_C_60,
        TEMPERATURE_FACTOR_D_60,

        ENUM_MAX
    };
}
