/*
 * Serves PDF forms filled by BollettinoPAForm.Fill and returned as bytes. GET fills example data
 * and POST fills the request's data, each only when the Authorization header equals the configured
 * "Auth" value. A health route answers with no check.
 */
using BollettiniPA;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.HttpOverrides;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;

internal class Program {
    private static void Main(string[] args) {
        WebApplicationBuilder builder = WebApplication.CreateBuilder(args);
        // Sets "Auth" only when configuration supplies none, so the header comparisons have a
        // value.
        builder.Configuration["Auth"] ??= "\n";
        builder.Services.Configure<ForwardedHeadersOptions>(opts => {
            opts.ForwardedHeaders = ForwardedHeaders.XForwardedFor | ForwardedHeaders.XForwardedProto;
        });
        WebApplication app = builder.Build();
        app.MapGet("/health", (HttpContext ctx, IConfiguration config) => Results.Text("online"));
        app.MapGet("/", (HttpContext ctx, IConfiguration config) => {
            // Any mismatch returns the text "Auth missing" instead of a PDF.
            if (ctx.Request.Headers.Authorization.Equals(config.GetValue<string>("Auth"))) {
                byte[] array = BollettinoPAForm.Fill(BollettinoPAData.GetExample());
                return Results.Bytes(array, "application/pdf");
            }

            return Results.Text("Auth missing");
        });
        // The data parameter is bound from the request body.
        app.MapPost("/", (HttpContext ctx, IConfiguration config, BollettinoPAData data) => {
            if (ctx.Request.Headers.Authorization.Equals(config.GetValue<string>("Auth"))) {
                byte[] array = BollettinoPAForm.Fill(data);
                return Results.Bytes(array, "application/pdf");
            }

            return Results.Text("Auth missing");
        });
        app.UseForwardedHeaders();
        app.Run();
    }
}
