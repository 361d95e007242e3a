// Start of the ERP cloud web API stand-in (see ErpServerApp.cs), e.g.
//   dotnet run --project stubs/ErpServer --urls http://127.0.0.1:5080
// Each call the app makes is printed with its answer's status, so a person at the console can see
// what the server accepted and what it refused.
using System;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;

namespace ErpServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = ErpServerApp.Build(args);
            app.Use(async (ctx, next) =>
            {
                await next();
                Console.WriteLine(ctx.Request.Method + " " + ctx.Request.Path + " [" + ctx.Request.Headers["DataStore"] + "] -> " + ctx.Response.StatusCode);
            });
            app.Run();
        }
    }
}
