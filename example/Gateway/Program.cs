// The gateway host's part: loads the contract's controllers, versioned by URL segment, with the
// module's services, the caller's request data and the sign-in stand-in scheme.
using Asp.Versioning;
using CYVITIX.AIProcessor.Contract;
using CYVITIX.Service.Base.Services.Context;
using Microsoft.AspNetCore.Authentication;
using ServiceRegister;
using StandIn.SignIn;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers().AddApplicationPart(typeof(AIProcessorModule).Assembly);
builder.Services.AddApiVersioning(options =>
{
    options.DefaultApiVersion = new ApiVersion(1, 0);
    options.ApiVersionReader = new UrlSegmentApiVersionReader();
}).AddMvc();
builder.Services.AddModule<AIProcessorModule>();
builder.Services.AddHttpContextAccessor();
builder.Services.AddScoped<IRequestData, HttpRequestData>();
builder.Services.AddAuthentication(BearerNameAuthenticationHandler.SchemeName)
    .AddScheme<AuthenticationSchemeOptions, BearerNameAuthenticationHandler>(BearerNameAuthenticationHandler.SchemeName, null);
builder.Services.AddAuthorization();

var app = builder.Build();
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();
app.Run();
