/*
 * Integration tests that start the GreetdApi program once per test class as a child process and
 * call it through the real Client. GreetdApiServer waits for the server's start line, collects
 * every later output line in Printed, and kills the process on dispose. The tests compare parsed
 * configuration, search results and printed sign-in lines with the server's data.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using IxdeRix.Greetd.ApiClient;
using IxdeRix.Greetd.ApiClient.Models;
using Xunit;

public sealed class GreetdApiServer : IDisposable
{
    private const string Address = "http://127.0.0.1:5099/";
    private readonly Process _process;

    public List<string> Printed { get; } = new();

    public Client Client { get; } = new(Address);

    public GreetdApiServer()
    {
        // Runs GreetdApi.dll from the test output folder on the fixed address, with standard
        // output redirected so that its lines reach Printed.
        var start = new ProcessStartInfo("dotnet", $"{AppContext.BaseDirectory}GreetdApi.dll --urls {Address}") { RedirectStandardOutput = true };
        _process = Process.Start(start);
        // Lines arrive on another thread, and a null Data marks the end of the stream, hence the
        // null-safe check below.
        _process.OutputDataReceived += (_, line) => { lock (Printed) Printed.Add(line.Data); };
        _process.BeginOutputReadLine();
        // Polls every 100 ms for ASP.NET Core's "Application started" log line and fails after 300
        // tries, about 30 seconds.
        for (var tries = 0; !Printed.ToArray().Any(line => line?.Contains("Application started") == true); tries++)
        {
            Assert.True(tries < 300, "the API server did not start");
            Thread.Sleep(100);
        }
    }

    public void Dispose() => _process.Kill();
}

public class ClientTests : IClassFixture<GreetdApiServer>
{
    /// <summary>
    /// Must equal Tom Jordan's id in the server's data, as the expected printed lines show.
    /// </summary>
    private static readonly Guid Tom = new("c3e8f5a1-7b2d-4e69-8f10-2a4b6c8d0e12");
    private readonly GreetdApiServer _server;

    public ClientTests(GreetdApiServer server) => _server = server;

    [Fact]
    public async Task GetsTheCameraSettingsAndTheTilesByKind()
    {
        var configuration = await _server.Client.GetConfigurationAsync();

        // The menu order time keeper, contact group, contact in the server's data shows that each
        // kind maps to its own subclass.
        Assert.Equal((0, 1, true), (configuration.CameraIndex, configuration.CameraResolutionOverride, configuration.CameraFlip));
        Assert.Equal("Time Keeper", Assert.IsType<MenuItemTimeKeeper>(configuration.Menu[0]).Text);
        Assert.Equal("E716", Assert.IsType<MenuItemContactGroup>(configuration.Menu[1]).Icon);
        Assert.Equal("Berg", Assert.IsType<MenuItemContact>(configuration.Menu[2]).Contact.Surname);
    }

    [Theory]
    [InlineData("an", "Hannah Berg,Tom Jordan,Daniel Moss")]
    [InlineData("LISA weber", "Lisa Weber")]
    [InlineData("zz", "")]
    public async Task SearchesGivenNameSurnameOrBoth(string search, string expected)
    {
        var members = await _server.Client.SearchMembersAsync(search);

        Assert.Equal(expected, string.Join(",", members.Select(member => $"{member.GivenName} {member.Surname}")));
    }

    [Theory]
    [InlineData(true, "Tom Jordan signed in, photo 3 bytes")]
    [InlineData(false, "Tom Jordan signed out, photo 3 bytes")]
    public async Task SignInAndSignOutReachTheServer(bool isSignIn, string printed)
    {
        await _server.Client.SignInAsync(new SignIn(Tom, new byte[] { 1, 2, 3 }, isSignIn));

        // The server prints on its own schedule, so the test polls Printed for up to 50 tries of
        // 100 ms, five seconds in all.
        for (var tries = 0; !_server.Printed.ToArray().Contains(printed); tries++)
        {
            Assert.True(tries < 50, $"the server did not print: {printed}");
            Thread.Sleep(100);
        }
    }

    [Fact]
    public async Task SignInOfAnUnknownMemberThrows()
    {
        // The server answers Not Found for an id missing from its data, which
        // EnsureSuccessStatusCode turns into HttpRequestException.
        await Assert.ThrowsAsync<HttpRequestException>(() => _server.Client.SignInAsync(new SignIn(Guid.NewGuid(), new byte[1], true)));
    }
}
