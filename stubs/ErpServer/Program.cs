// Start of the ERP cloud web API stand-in (see ErpServerApp.cs), e.g.
//   dotnet run --project stubs/ErpServer --urls http://127.0.0.1:5080
namespace ErpServer
{
    public static class Program
    {
        public static void Main(string[] args) => ErpServerApp.Build(args).Run();
    }
}
