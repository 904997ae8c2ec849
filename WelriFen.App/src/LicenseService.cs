/*
 * Wraps the account and license endpoints of a remote API over an injected HttpClient. The bearer
 * token is kept both in application settings and in the client's default Authorization header. The
 * constructor restores it from settings, a successful login or registration stores and applies the
 * returned token, and Logout clears both. Every async method catches and logs exceptions and
 * returns null, false or an error message instead of throwing, so callers must check the results.
 * LoginResponse and UserResponse map the API's snake_case JSON fields.
 */
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Text.Json.Serialization;
using Microsoft.Extensions.Logging;
using WelriFen.App;

namespace WelriFen.App;

/// <summary>
/// Default header changes apply to every request sent through the injected HttpClient, so anything
/// else sharing that instance shares the login state.
/// </summary>
public class LicenseService
{
    private readonly HttpClient _httpClient;
    private readonly Microsoft.Extensions.Logging.ILogger<LicenseService> _logger;
    /// <summary>
    /// Every endpoint URL is built by appending a path to this base.
    /// </summary>
    private const string BaseUrl = "https://schoolportal.example/api";

    public LicenseService(HttpClient httpClient, Microsoft.Extensions.Logging.ILogger<LicenseService> logger)
    {
        _httpClient = httpClient;
        _logger = logger;

        // Populate token if exists
        var token = Settings.Default.ApiToken;
        // A missing or empty token leaves the header untouched, so requests go out without
        // authorization.
        if (!string.IsNullOrEmpty(token))
        {
            _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", token);
        }
    }

    public async Task<LoginResponse?> LoginAsync(string email, string password)
    {
        try
        {
            var response = await _httpClient.PostAsJsonAsync($"{BaseUrl}/login", new { email, password });

            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadFromJsonAsync<LoginResponse>();
                // A success status with a null body, such as JSON "null", saves no token and
                // returns null, just as a failure does.
                if (result != null)
                {
                    Settings.Default.ApiToken = result.AccessToken;
                    Settings.Default.Save();
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result.AccessToken);
                }
                return result;
            }
            else
            {
                // Bad credentials and thrown exceptions both end in null, so callers cannot tell
                // them apart. The cause shows up only in the log.
                var errorContent = await response.Content.ReadAsStringAsync();
                _logger.LogWarning("Login failed. Status: {Status}, Error: {Error}", response.StatusCode, errorContent);
            }
            return null;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error during login");
            return null;
        }
    }

    /// <summary>
    /// The tuple has either a result or an error message. A success with a null body returns (null,
    /// null).
    /// </summary>
    public async Task<(LoginResponse? result, string? error)> RegisterAsync(string name, string schoolName, string email, string password, string passwordConfirmation)
    {
        try
        {
            // The property names are snake_case to match the API, and device_name is fixed for
            // this client.
            var response = await _httpClient.PostAsJsonAsync($"{BaseUrl}/register", new
            {
                name,
                school_name = schoolName,
                email,
                password,
                password_confirmation = passwordConfirmation,
                device_name = "desktop-app"
            });

            if (response.IsSuccessStatusCode)
            {
                var result = await response.Content.ReadFromJsonAsync<LoginResponse>();
                if (result != null)
                {
                    Settings.Default.ApiToken = result.AccessToken;
                    Settings.Default.Save();
                    _httpClient.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", result.AccessToken);
                }
                return (result, null);
            }
            
            var errorContent = await response.Content.ReadAsStringAsync();
            _logger.LogWarning("Registration failed. Status: {Status}, Error: {Error}", response.StatusCode, errorContent);
            
            string userFriendlyError = "Registration failed. Please try again.";
            // The raw error body is mapped to a message by substring matching, and "email" is
            // checked before "password". For example, a body naming the password field and
            // containing "confirmation" but no "8" or "characters" gives "Passwords do not
            // match.". A body that mentions email without "taken", "unique" or "valid" keeps the
            // generic message.
            if (errorContent.Contains("email"))
            {
                if (errorContent.Contains("taken") || errorContent.Contains("unique"))
                    userFriendlyError = "This email is already registered.";
                else if (errorContent.Contains("valid"))
                    userFriendlyError = "Please enter a valid email address.";
            }
            else if (errorContent.Contains("password"))
            {
                // Any "8" character in the body matches this check, not only a length rule.
                if (errorContent.Contains("8") || errorContent.Contains("characters"))
                    userFriendlyError = "Password must be at least 8 characters.";
                else if (errorContent.Contains("confirmation") || errorContent.Contains("match"))
                    userFriendlyError = "Passwords do not match.";
            }
            
            return (null, userFriendlyError);
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error during registration");
            // Every exception gets this message, including a failure to parse a success response.
            return (null, "Connection error. Please check your internet connection.");
        }
    }

    public async Task<UserResponse?> GetUserStatusAsync()
    {
        try
        {
            var response = await _httpClient.GetAsync($"{BaseUrl}/user");
            // An unauthorized or other non-success response gives null, just as an exception does.
            if (!response.IsSuccessStatusCode)
            {
                _logger.LogWarning("Failed to get user status. Status code: {StatusCode}", response.StatusCode);
                return null;
            }
            // Malformed JSON throws here, and the catch below turns it into null.
            return await response.Content.ReadFromJsonAsync<UserResponse>();
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error getting user status");
            return null;
        }
    }
    
    public async Task<bool> RequestExtensionAsync(string schoolName, string schoolAddress, string phone)
    {
        try
        {
            var response = await _httpClient.PostAsJsonAsync($"{BaseUrl}/license/request-extension", new {
                school_name = schoolName,
                school_address = schoolAddress,
                phone = phone
            });
            // Only the status code decides the result; the response body is ignored.
            return response.IsSuccessStatusCode;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error requesting extension");
            return false;
        }
    }

    public async Task<bool> MarkLicenseNotifiedAsync()
    {
        try
        {
            // The POST is sent with no body.
            var response = await _httpClient.PostAsync($"{BaseUrl}/license/mark-notified", null);
            return response.IsSuccessStatusCode;
        }
        catch (Exception ex)
        {
            _logger.LogError(ex, "Error marking license as notified");
            return false;
        }
    }

    public void Logout()
    {
        // An empty string makes the constructor skip setting the header on the next start.
        Settings.Default.ApiToken = string.Empty;
        Settings.Default.Save();
        _httpClient.DefaultRequestHeaders.Authorization = null;
    }
}

/// <summary>
/// Fields missing from the JSON keep these defaults: empty strings and a new, default UserResponse.
/// </summary>
public class LoginResponse
{
    [JsonPropertyName("access_token")]
    public string AccessToken { get; set; } = string.Empty;
    
    [JsonPropertyName("token_type")]
    public string TokenType { get; set; } = string.Empty;
    
    [JsonPropertyName("user")]
    public UserResponse User { get; set; } = new();
}

public class UserResponse
{
    [JsonPropertyName("id")]
    public int Id { get; set; }
    
    [JsonPropertyName("name")]
    public string Name { get; set; } = string.Empty;

    [JsonPropertyName("school_name")]
    public string? SchoolName { get; set; }
    
    [JsonPropertyName("school_address")]
    public string? SchoolAddress { get; set; }

    [JsonPropertyName("phone")]
    public string? Phone { get; set; }
    
    [JsonPropertyName("email")]
    public string Email { get; set; } = string.Empty;

    /// <summary>
    /// The expiry is kept as the raw string from the API and is not parsed here.
    /// </summary>
    [JsonPropertyName("license_expires_at")]
    public string? LicenseExpiresAt { get; set; }
    
    [JsonPropertyName("license_status")]
    public string LicenseStatus { get; set; } = string.Empty;

    [JsonPropertyName("license_notified")]
    public bool LicenseNotified { get; set; }

    [JsonPropertyName("remaining_days")]
    public int RemainingDays { get; set; }
    
    [JsonPropertyName("is_active")]
    public bool IsActive { get; set; }
    
    [JsonPropertyName("effective_status")]
    public string EffectiveStatus { get; set; } = string.Empty;

    [JsonPropertyName("role")]
    public int Role { get; set; }
}
