/*
 * Runs RezCheck under Mono with the cameras described in STUB_CAMERAS, then checks what it prints
 * before it waits for a key. Sizes print height first, so Front=640x480 gives "0: 480 x 640.".
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

public class RezCheckTests
{
    [Theory]
    [InlineData("Front=640x480,1280x720;Back=320x240",
        "Getting Cameras:\nCam: 0: #Front\n0: 480 x 640.\n1: 720 x 1280.\n\nCam: 1: #Back\n0: 240 x 320.\n\n")]
    [InlineData(null, "Getting Cameras:\n")]
    public void ListsEachCameraWithItsModesThenWaitsForAKey(string cameras, string expected)
    {
        var output = new DirectoryInfo(AppContext.BaseDirectory);
        // Goes up from the test output folder and reuses the name of the folder above it, the
        // build configuration.
        var exe = Path.Combine(output.FullName, "../../../../001_IxdeRixRezCheck/src/bin",
            output.Parent.Name, "net48/IxdeRix.RezCheck.exe");
        // Mono waits for a key only on a terminal, so script gives it one.
        var start = new ProcessStartInfo("script", $"-qec \"mono {exe}\" /dev/null")
            { RedirectStandardInput = true, RedirectStandardOutput = true };
        start.Environment["STUB_CAMERAS"] = cameras;
        using var process = Process.Start(start);
        var printed = "";
        // Reads whole lines until at least the expected length has arrived, trimming the \r that
        // script's terminal adds to each line end.
        while (printed.Length < expected.Length)
            printed += process.StandardOutput.ReadLine().TrimEnd('\r') + "\n";

        Assert.Equal(expected, printed);
        // Still running after one second shows the program is waiting for input, and one key must
        // then end it within ten seconds.
        Assert.False(process.WaitForExit(1000));
        process.StandardInput.Write('x');
        process.StandardInput.Flush();
        Assert.True(process.WaitForExit(10000));
    }
}
