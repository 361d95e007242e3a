// Stand-in for the ERP cloud web API the van-sales app talks to, for the lead-management and VAS
// (GSTIN / PIN-code) look-ups of that cloud, for its GST e-invoice service, and for the cloud's
// licence service, which here ALWAYS refuses (no client-access or database licence is issued or
// passed). It answers GET|POST /{Controller}/{Action} at the server root, picks the data by the
// DataStore header ("Horizon" = cloud admin and GST VAS, "LeadManager" = lead management,
// "HorizonERPMarketPlace" = VAS look-ups, a company's DbName = that company's ERP data), and
// computes every answer from its own data: masters seeded from seed.json, and everything the app
// saves kept in memory. ErpServerApp.Build gives a fresh store each call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace ErpServer
{
    public static class ErpServerApp
    {
        /// <summary>
        /// Builds the server with a fresh in-memory store from the seed. Bind it with
        /// "--urls http://127.0.0.1:PORT" (0 = any free port; after StartAsync the bound address is in app.Urls).
        /// </summary>
        public static WebApplication Build(string[] args)
        {
            var builder = WebApplication.CreateBuilder(new WebApplicationOptions
            {
                Args = args,
                ApplicationName = typeof(ErpServerApp).Assembly.GetName().Name
            });
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            builder.Logging.AddFilter("Microsoft.Hosting.Lifetime", LogLevel.Information); // "Now listening on: ..."
            var app = builder.Build();
            var server = new Server(Seed.Load());
            app.MapMethods("/{controller}/{action}", new[] { "GET", "POST" },
                (HttpContext ctx, string controller, string action) => server.Handle(ctx, action));
            return app;
        }
    }

    /// <summary>One call: the query, the body text, and the company data chosen by the DataStore header.</summary>
    public class Req
    {
        public HttpContext Ctx; public string Action; public string Body = ""; public Erp Erp;

        public string Q(string n) => Ctx.Request.Query[n].ToString();
        public int QI(string n) => int.TryParse(Q(n).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out var v) ? v
            : decimal.TryParse(Q(n).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out var d) ? (int)d : 0;
        public decimal QM(string n) => decimal.TryParse(Q(n).Trim(), NumberStyles.Any, CultureInfo.InvariantCulture, out var d) ? d : 0;
        public DateTime? QD(string n) => Json.Date(Q(n));
        public string Header(string n) => Ctx.Request.Headers[n].ToString();
        public T BodyAs<T>() => JsonSerializer.Deserialize<T>(Body, Json.In);
        /// <summary>Bulk posts send a JSON string literal whose content is the row array.</summary>
        public List<Row> BodyRows()
        {
            string t = Body.Trim();
            if (t.StartsWith("\"")) t = JsonSerializer.Deserialize<string>(t);
            return Row.ParseArray(t);
        }
    }

    public partial class Server
    {
        enum Kind { Cloud, Lead, Vas, Erp }

        readonly Seed seed;
        readonly Dictionary<string, Erp> companies = new(StringComparer.OrdinalIgnoreCase);
        readonly Dictionary<string, (Kind Kind, Func<Req, IResult> Fn)> actions = new(StringComparer.OrdinalIgnoreCase);
        readonly object gate = new();

        public Server(Seed seed)
        {
            this.seed = seed;
            companies[seed.Company.DbName] = new Erp(seed);
            RegisterCloud();
            RegisterMasters();
            RegisterCarts();
            RegisterVouchers();
            RegisterReports();
            RegisterPrints();
        }

        void On(Kind k, string action, Func<Req, IResult> fn) => actions[action] = (k, fn);
        void Cloud(string a, Func<Req, IResult> fn) => On(Kind.Cloud, a, fn);
        void Lead(string a, Func<Req, IResult> fn) => On(Kind.Lead, a, fn);
        void Vas(string a, Func<Req, IResult> fn) => On(Kind.Vas, a, fn);
        void Api(string a, Func<Req, IResult> fn) => On(Kind.Erp, a, fn);

        public async Task<IResult> Handle(HttpContext ctx, string action)
        {
            var req = new Req { Ctx = ctx, Action = action };
            if (HttpMethods.IsPost(ctx.Request.Method))
                req.Body = await new StreamReader(ctx.Request.Body).ReadToEndAsync();
            if (!actions.TryGetValue(action, out var a))
                return Results.Text("Action not served by the ERP stand-in: " + action, statusCode: 404);
            string ds = req.Header("DataStore").Trim();
            Kind dsKind = ds == "Horizon" ? Kind.Cloud : ds == "LeadManager" ? Kind.Lead : ds == "HorizonERPMarketPlace" ? Kind.Vas : Kind.Erp;
            if (dsKind == Kind.Erp)
            {
                if (!companies.TryGetValue(ds, out req.Erp))
                    return Results.Text("Unknown DataStore '" + ds + "' for action " + action, statusCode: 404);
            }
            if (dsKind != a.Kind)
                return Results.Text("Action " + action + " is not served for DataStore '" + ds + "'", statusCode: 404);
            try
            {
                lock (gate) return a.Fn(req);
            }
            catch (Exception ex)
            {
                return Results.Text(action + ": " + ex.Message, statusCode: 500);
            }
        }
    }

    /// <summary>How replies are written: exact property names of the CyveZo types, JSON strings, DataTable strings, raw text, PDF bytes.</summary>
    public static class Json
    {
        public static readonly JsonSerializerOptions Out = new() { PropertyNamingPolicy = null };
        public static readonly JsonSerializerOptions In = new() { PropertyNameCaseInsensitive = true, NumberHandling = System.Text.Json.Serialization.JsonNumberHandling.AllowReadingFromString };

        /// <summary>A JSON array (or object) of the given rows; null strings are sent as "".</summary>
        public static IResult Rows<T>(IEnumerable<T> rows)
        {
            var list = rows.ToList();
            foreach (var r in list) Clean(r);
            return Results.Text(JsonSerializer.Serialize(list, Out), "application/json");
        }

        public static IResult Node(JsonNode n) => Results.Text(n.ToJsonString(Out), "application/json");

        /// <summary>A JSON string literal, e.g. "57" or "TRUE".</summary>
        public static IResult Str(object s) => Results.Text(JsonSerializer.Serialize(Convert.ToString(s, CultureInfo.InvariantCulture)), "application/json");

        /// <summary>A JSON string literal holding a Newtonsoft-written row array (the client reads it into a DataTable).</summary>
        public static IResult Dt(IEnumerable<IDictionary<string, object>> rows) => Str(Newtonsoft.Json.JsonConvert.SerializeObject(rows.ToList()));

        public static IResult Raw(string s) => Results.Text(s, "text/plain");

        public static IResult Pdf(byte[] b) => Results.Bytes(b, "application/pdf");

        /// <summary>Sets every null string property to "" so the client's Trim() calls hold.</summary>
        public static void Clean(object o)
        {
            if (o == null) return;
            foreach (var p in o.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                if (p.PropertyType == typeof(string) && p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && p.GetValue(o) == null)
                    p.SetValue(o, "");
        }

        /// <summary>A new T whose properties are filled, by name (any case), from the given objects' properties and fields.</summary>
        public static T Map<T>(params object[] sources) where T : new()
        {
            var t = new T();
            Fill(t, sources);
            return t;
        }

        public static void Fill(object t, params object[] sources)
        {
            foreach (var p in t.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (!p.CanWrite || p.GetIndexParameters().Length > 0) continue;
                foreach (var s in sources)
                {
                    if (s == null) continue;
                    object v; bool found = false;
                    if (s is Row row)
                    {
                        found = row.Has(p.Name);
                        v = !found ? null : Type.GetTypeCode(Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType) switch
                        {
                            TypeCode.String => row.S(p.Name),
                            TypeCode.Boolean => row.B(p.Name),
                            TypeCode.DateTime => Date(row.S(p.Name)) ?? default(DateTime),
                            TypeCode.Int16 or TypeCode.Int32 or TypeCode.Int64 or TypeCode.Decimal or TypeCode.Double or TypeCode.Single => row.D(p.Name),
                            _ => null
                        };
                    }
                    else if (s is IDictionary<string, object> dict)
                    {
                        var key = dict.Keys.FirstOrDefault(k => string.Equals(k, p.Name, StringComparison.OrdinalIgnoreCase));
                        found = key != null; v = found ? dict[key] : null;
                    }
                    else
                    {
                        var sp = s.GetType().GetProperty(p.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        var sf = s.GetType().GetField(p.Name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        found = (sp != null && sp.CanRead && sp.GetIndexParameters().Length == 0) || sf != null;
                        v = sp != null && found ? sp.GetValue(s) : sf?.GetValue(s);
                    }
                    if (!found) continue;
                    try { p.SetValue(t, ConvertTo(v, p.PropertyType)); } catch { }
                    break;
                }
            }
        }

        static object ConvertTo(object v, Type type)
        {
            var target = Nullable.GetUnderlyingType(type) ?? type;
            if (v == null) return target == typeof(string) ? "" : (target.IsValueType ? Activator.CreateInstance(target) : null);
            if (target.IsInstanceOfType(v)) return v;
            if (target == typeof(string)) return Convert.ToString(v, CultureInfo.InvariantCulture);
            if (v is IConvertible) return Convert.ChangeType(v, target, CultureInfo.InvariantCulture);
            return v;
        }

        static readonly string[] DateFormats = { "MM/dd/yyyy", "M/d/yyyy", "MM-dd-yyyy", "MM.dd.yyyy", "MM/dd/yyyy HH:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "yyyy-MM-dd", "dd/MM/yyyy", "dd-MM-yyyy" };

        /// <summary>Reads a date the way the app sends them (MM/dd/yyyy in queries, ISO in bodies).</summary>
        public static DateTime? Date(string s)
        {
            s = (s ?? "").Trim();
            if (s == "") return null;
            if (DateTime.TryParseExact(s, DateFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var d)) return d;
            if (DateTime.TryParse(s, CultureInfo.InvariantCulture, DateTimeStyles.None, out d)) return d;
            return null;
        }

        public static string Dmy(DateTime d) => d.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture);

        /// <summary>Letters and digits of a name, upper case (the app's HUtil.Listname).</summary>
        public static string ListName(string s) => new string((s ?? "").ToUpperInvariant().Where(char.IsLetterOrDigit).ToArray());
    }
}
