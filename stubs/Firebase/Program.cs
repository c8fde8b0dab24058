// Stand-in for the Firebase back end (Auth, Firestore, Storage) used by FirestoreLib and the app:
// `dotnet run --project stubs/Firebase -- --urls http://127.0.0.1:9000 [--seed file.json]`.
using System;
using System.Threading.Tasks;
using Microsoft.Extensions.Hosting;

namespace FirebaseStub
{
    public static class Program
    {
        public static async Task Main(string[] args)
        {
            Backend backend = await Backend.StartAsync(args);
            Console.WriteLine("Firebase stand-in listening on " + backend.Address);
            await backend.App.WaitForShutdownAsync();
        }
    }
}
