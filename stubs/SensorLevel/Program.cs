// Stand-in for the levels API server: answers GET /API/SensorLevel?central=NAME with the readings
// in readings.json whose IdCentral is NAME, on http://127.0.0.1:5080 unless --urls says otherwise.
using System.Text.Json.Nodes;

var app = WebApplication.Create(args);
var readings = JsonNode.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "readings.json"))).AsArray();
app.MapGet("/API/SensorLevel", (string central) => readings.Where(reading => (string)reading["IdCentral"] == central));
app.Run(app.Configuration["urls"] ?? "http://127.0.0.1:5080");
