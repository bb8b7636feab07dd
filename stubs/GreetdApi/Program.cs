// Stand-in for the Greetd API server: serves the configuration and the members of data.json,
// and prints each sign-in and sign-out.
using System.Text.Json.Nodes;

var app = WebApplication.Create(args);
var data = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "data.json")));
var members = data["members"].AsArray();
string Name(JsonNode member) => $"{member["givenName"]} {member["surname"]}";

app.MapGet("/api/configuration", () => data["configuration"]);
app.MapGet("/api/members", (string search) =>
    members.Where(member => Name(member).Contains(search, StringComparison.OrdinalIgnoreCase)));
app.MapPost("/api/signin", (SignIn signIn) =>
{
    var member = members.FirstOrDefault(member => (Guid)member["id"] == signIn.MemberId);
    if (member == null)
        return Results.NotFound();
    Console.WriteLine($"{Name(member)} signed {(signIn.IsSignIn ? "in" : "out")}, photo {signIn.Photo?.Length ?? 0} bytes");
    return Results.Ok();
});
app.Run();

record SignIn(Guid MemberId, byte[] Photo, bool IsSignIn);
