// Stand-in for the request data of the CYVITIX.Service.Base library, which no registry serves.
using Microsoft.AspNetCore.Http;

namespace CYVITIX.Service.Base.Services.Context;

/// <summary>
/// The caller's request data that a call context forwards.
/// </summary>
public interface IRequestData
{
    string? Authorization { get; }
}

/// <summary>
/// Reads the request data from the current HTTP request.
/// </summary>
public class HttpRequestData : IRequestData
{
    private readonly IHttpContextAccessor _httpContextAccessor;

    public HttpRequestData(IHttpContextAccessor httpContextAccessor)
    {
        _httpContextAccessor = httpContextAccessor;
    }

    public string? Authorization => _httpContextAccessor.HttpContext?.Request.Headers.Authorization.ToString();
}
