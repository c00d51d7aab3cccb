using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using CS02;
using Xunit;

/// <summary>
/// FormBase and the WiFi module (COM2): the set-up its timer sends a step at a time, read from
/// Msr.DebugSendQue. The module's port is closed here, so every write fails.
/// </summary>
public class WifiModuleTests : IDisposable
{
    readonly FormBase board = Device.Start();
    readonly int step = Msr.WifiSendCmdCnt;

    public void Dispose()
    {
        Msr.WifiSendCmdCnt = step;
    }

    /// <summary>Runs the timer's WiFi path once at the given step; gives its log without colours.</summary>
    List<string> Run(int at)
    {
        Msr.WifiSendCmdCnt = at;
        Msr.DebugSendQue.Clear();
        Ui.Call(board, "Timer1_WifiMgt");
        return Msr.DebugSendQue.Cast<string>().Select(s => Regex.Replace(s, "\u001b\\[\\d+m", "")).ToList();
    }

    [Fact]
    public void SetUpGoesOutInOrderAndAFailedWriteStaysAtItsStep()
    {
        Msr.Regist1.SerialNumber = "0042";
        string[] expected = {
            @"AT\+RESET", "AT&F", @"AT\+NSET=192\.168\.3\.125,255\.255\.255\.0,192\.168\.3\.1",
            @"AT\+WPAPSK=\w+AP0042,\S+", @"AT\+WSEC=8", @"AT\+WAUTH=0", @"AT\+WM=2", @"AT\+DHCPSRVR=1",
            @"AT\+WA=\w+AP0042,,10", @"AT\+DNS=1,www\.\w+AP0042\.com", null, @"AT\+BDATA=1", @"AT\+NSTCP=8010", null };

        for (int i = 0; i < expected.Length; i++)
        {
            List<string> log = Run(i);
            if (expected[i] == null)
            {
                // nothing to send: on to the next step
                Assert.Empty(log);
                Assert.Equal(i + 1, Msr.WifiSendCmdCnt);
            }
            else
            {
                Assert.Matches("^WiFi送信文字列\\[" + expected[i] + "\\]\r\n$", Assert.Single(log));
                Assert.Equal(i, Msr.WifiSendCmdCnt);
            }
        }

        // what the module answers is logged, an empty line is not
        Msr.RecvQue3.Enqueue("\r");
        Msr.RecvQue3.Enqueue("OK\r");
        Assert.Equal(new[] { "WiFi受信文字列[OK]\r\n" }, Run(20));
        Assert.Empty(Msr.RecvQue3);
    }
}
