/*
 * Runs integration tests against the Web API in process, with a static HttpClient wired to an
 * HttpServer built from WebApiConfig over a database created once in a temporary folder. Each test
 * posts JSON, blocks on the response and reads the body as a string. Every test shares that one
 * database, so each uses its own email or data values to avoid clashing with the others.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Web.Http;
using Xunit;

namespace ObbeNo.Tests
{
    public class ServiceTests
    {
        /// <summary>
        /// The static initialiser runs CreateClient once, before the first test sends a request.
        /// </summary>
        private static readonly HttpClient Client = CreateClient();

        private static HttpClient CreateClient()
        {
            // A new GUID-named folder keeps each run's database apart from earlier runs.
            var dataDirectory = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dataDirectory);
            // DataDirectory is set before the first entity context is created, so anything that
            // resolves that key sees the new folder.
            AppDomain.CurrentDomain.SetData("DataDirectory", dataDirectory);
            // Builds the schema by running the APIstart.sql script from the test output folder as
            // one command against the new database.
            new APIstartEntities().Database.ExecuteSqlCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "APIstart.sql")));

            var config = new HttpConfiguration();
            WebApiConfig.Register(config);
            // HttpServer answers requests in memory, so the localhost base address only serves to
            // build absolute request URIs.
            return new HttpClient(new HttpServer(config)) { BaseAddress = new Uri("http://localhost/") };
        }

        private static HttpResponseMessage Post(string url, object body)
        {
            // Result blocks until the response arrives, and a non-success status does not throw,
            // so tests assert on StatusCode.
            return Client.PostAsJsonAsync(url, body).Result;
        }

        private static string Text(HttpResponseMessage response)
        {
            // Reads the body as a JSON string, which is how the service returns names and
            // messages.
            return response.Content.ReadAsAsync<string>().Result;
        }

        [Fact]
        public void RegisteredUserLogsIn()
        {
            var register = Post("api/register", new { Name = "Иван", Email = "ivan@example.com", Password = "p1", ConfirmPassword = "p1" });
            Assert.Equal(HttpStatusCode.Created, register.StatusCode);
            // The reply is the transliterated name, so Иван comes back as Ivan.
            Assert.Equal("Ivan", Text(register));
            // The stored password must differ from the plain text that was sent.
            Assert.NotEqual("p1", new APIstartEntities().Users.Single(u => u.Email == "ivan@example.com").Password);

            var login = Post("api/login", new { Email = "ivan@example.com", Password = "p1" });
            Assert.Equal(HttpStatusCode.OK, login.StatusCode);
            Assert.Equal("Ivan", Text(login));
        }

        [Fact]
        public void LoginWithWrongPasswordIsRefused()
        {
            Post("api/register", new { Name = "Пётр", Email = "petr@example.com", Password = "p1", ConfirmPassword = "p1" });

            var login = Post("api/login", new { Email = "petr@example.com", Password = "p2" });
            Assert.Equal(HttpStatusCode.BadRequest, login.StatusCode);
            Assert.Equal("Вы ввели неправильный email или пароль", Text(login));
        }

        [Fact]
        public void UploadStoresOnlyCategoryOne()
        {
            var stored = Post("api/upload?category=1", new { Category = "HTML5", Information = "semantic tags" });
            Assert.Equal(HttpStatusCode.Created, stored.StatusCode);
            Assert.Equal("HTML5", Text(stored));
            Assert.Equal(1, new APIstartEntities().Html5Css3.Count(h => h.Information == "semantic tags"));

            Assert.Equal(HttpStatusCode.Created, Post("api/upload?category=2", new { Category = "CSS3", Information = "grid" }).StatusCode);
            // Category 2 is still answered Created, yet nothing reaches Html5Css3.
            Assert.Equal(0, new APIstartEntities().Html5Css3.Count(h => h.Information == "grid"));
        }

        [Fact]
        public void EmailIsSent()
        {
            var response = Post("api/email", new { Name = "Иван", Email = "ivan@example.com", Text = "Привет, мир" });
            Assert.Equal("Mail sent", Text(response));
        }

        [Fact]
        public void EmailToEmptyAddressAnswersTheError()
        {
            var response = Post("api/email", new { Name = "Иван", Email = "", Text = "x" });
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            // A failed send is reported as 200 with the error text in the body, not as an error
            // status.
            Assert.Contains("address", Text(response));
        }
    }
}
