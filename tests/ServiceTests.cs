/*
 * These tests host the app in memory through WebApplicationFactory with Auth set to "Bearer x".
 * They check the health text, the PDF text for GET and POST, and the "Auth missing" reply for a
 * different header.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text;
using System.Threading.Tasks;
using BollettiniPA;
using iTextSharp.text.pdf;
using Microsoft.AspNetCore.Mvc.Testing;
using Xunit;

public class ServiceTests {
    private static HttpClient Client(string auth) {
        // Set before each factory is created, so the hosted app starts with it in its environment.
        Environment.SetEnvironmentVariable("Auth", "Bearer x");
        HttpClient client = new WebApplicationFactory<BollettinoPAData>().CreateClient();
        client.DefaultRequestHeaders.Add("Authorization", auth);
        return client;
    }

    private static async Task<string> Page(Task<HttpResponseMessage> request) {
        // Decodes page 1's raw content stream as Latin1, so the assertions can match the literal
        // text written there, including "ò".
        return Encoding.Latin1.GetString(new PdfReader(await (await request).Content.ReadAsByteArrayAsync()).GetPageContent(1));
    }

    [Fact]
    public async Task HealthAnswersOnline() {
        Assert.Equal("online", await Client("x").GetStringAsync("/health"));
    }

    [Fact]
    public async Task GetReturnsExample() {
        Assert.Contains("Importo: EUR 125.50", await Page(Client("Bearer x").GetAsync("/")));
    }

    [Fact]
    public async Task PostReturnsPostedSlip() {
        Assert.Contains("Intestato a: Niccolò", await Page(Client("Bearer x").PostAsJsonAsync("/", new BollettinoPAData("1", "Niccolò", 7, "", "", ""))));
    }

    [Fact]
    public async Task OtherSchemeGetsAuthMissing() {
        HttpClient client = Client("x");
        Assert.Equal("Auth missing", await client.GetStringAsync("/"));
        Assert.Equal("Auth missing", await (await client.PostAsJsonAsync("/", BollettinoPAData.GetExample())).Content.ReadAsStringAsync());
    }
}
