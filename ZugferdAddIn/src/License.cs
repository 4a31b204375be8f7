/*
 * Verifies a license token stored for the current Windows user and reports the result through
 * IsLicensed, and also stores new tokens and sends keys to an online activation service. The
 * token, the installation id and the settings all live under one HKCU registry key. CheckLicense
 * reads the DPAPI-encrypted token through LoadLicense, checks its ECDSA signature against the
 * embedded public key, and only then reads the expiry and product from the JSON payload. A token
 * written by SaveLicense takes effect only on the next CheckLicense call.
 */
using System;
using System.Net.Http;
using System.Net.Http.Json;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;
using System.Windows;
using Microsoft.Win32;
using ZugferdAddIn.Properties;

namespace ZugferdAddIn;

public static class License
{
    /// <summary>
    /// Registry path under HKCU built from the assembly's Company and Product attributes, e.g.
    /// Company "A" and Product "B" give SOFTWARE\A\B; a missing attribute leaves its segment empty.
    /// </summary>
    private static readonly string keyPath = $"SOFTWARE\\{Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyCompanyAttribute>()?.Company}\\{Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyProductAttribute>()?.Product}";
    private const string valueName = "LicenseToken";
    private const string machineIdValueName = "InstallationId";
    private static readonly HttpClient httpClient = new();
    /// <summary>
    /// Base64 DER SubjectPublicKeyInfo that CheckLicense imports to verify token signatures.
    /// </summary>
    private const string PublicKeyBase64 = "MFkwEwYHKoZIzj0CAQYIKoZIzj0DAQcDQgAEkEqB9zq7SlDLghgjy0GjUvWANyWhsYgfL3kK9X6AcwWphAH3B2702Ri+mIbcTaUVcsZDjPZakrLNC9IbNVE9Yg==";
    /// <summary>
    /// Starts false; CheckLicense clears it first and sets it true only when every check passes.
    /// </summary>
    public static bool IsLicensed { get; set; } = false;

    // URL of your activation service
    private const string ActivationUrl = "https://license.example/api/ActivateLicense";

    /// <summary>
    /// Sent as the x-functions-key header on each activation request.
    /// </summary>
    private const string FunctionKey = "YOUR_FUNCTION_KEY";

    public static void CheckLicense()
    {
        // Cleared up front so that every early return below leaves the add-in unlicensed.
        IsLicensed = false;
        try
        {
            string licenseKey = LoadLicense();
            if (string.IsNullOrEmpty(licenseKey)) return;

            // The token has the form payload-signature; the standard Base64 alphabet contains no
            // '-', so a well-formed token splits into exactly two parts.
            string[] parts = licenseKey.Split('-');
            if (parts.Length != 2) return;

            // Invalid Base64 throws FormatException, which the catch below turns into unlicensed.
            byte[] payload = Convert.FromBase64String(parts[0]);
            byte[] signature = Convert.FromBase64String(parts[1]);

            using (ECDsa ecdsa = ECDsa.Create())
            {
                ecdsa.ImportSubjectPublicKeyInfo(Convert.FromBase64String(PublicKeyBase64), out _);
                // The signature covers the raw payload bytes and is checked before the JSON is
                // parsed, so unsigned content is never read.
                bool validSignature = ecdsa.VerifyData(payload, signature, HashAlgorithmName.SHA256);
                if (!validSignature) return;

                using JsonDocument jsonDoc = JsonDocument.Parse(Encoding.UTF8.GetString(payload));

                // Tokens that include an Expiry => term limited
                bool expiryOk = false;
                bool productOk = false;

                // A missing or unparseable Expiry leaves expiryOk false, so such a token is never
                // accepted.
                if (jsonDoc.RootElement.TryGetProperty("Expiry", out var expEl) && DateTime.TryParse(expEl.GetString(), out var expiry))
                {
                    // An expiry equal to or before the current time fails.
                    expiryOk = expiry > DateTime.UtcNow;
                }
                // ProductCode wins: Product is read only when ProductCode is absent, so a wrong
                // ProductCode is not rescued by Product.
                if (jsonDoc.RootElement.TryGetProperty("ProductCode", out var prodCode))
                {
                    productOk = string.Equals(prodCode.GetString(), "XPFERD_EXCEL", StringComparison.OrdinalIgnoreCase);
                }
                else if (jsonDoc.RootElement.TryGetProperty("Product", out var prodLegacy))
                {
                    productOk = string.Equals(prodLegacy.GetString(), "X-Pferd Lizenz", StringComparison.OrdinalIgnoreCase);
                }

                if (expiryOk && productOk)
                {
                    IsLicensed = true;
                }
            }
        }
        catch
        {
            // Any exception, such as bad Base64, malformed JSON or a non-string property value,
            // ends as unlicensed.
            IsLicensed = false;
        }
    }

    /// <summary>
    /// Returns the decrypted token, or null when the key or value is missing, the value isn't
    /// binary, or decryption fails.
    /// </summary>
    private static string LoadLicense()
    {
        using RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath);
        if (key?.GetValue(valueName) is byte[] encryptedBytes)
        {
            try
            {
                // CurrentUser scope with null entropy, matching SaveLicense, so only the same
                // Windows user can decrypt it.
                byte[] decryptedBytes = ProtectedData.Unprotect(encryptedBytes, null, DataProtectionScope.CurrentUser);
                return Encoding.UTF8.GetString(decryptedBytes);
            }
            catch (CryptographicException)
            {
                return null;
            }
        }
        return null;
    }

    /// <summary>
    /// Overwrites any earlier token and creates the key if needed; nothing is caught here, and
    /// IsLicensed is left unchanged until CheckLicense runs again.
    /// </summary>
    public static void SaveLicense(string licenseKey)
    {
        byte[] plainBytes = Encoding.UTF8.GetBytes(licenseKey);
        byte[] encryptedBytes = ProtectedData.Protect(plainBytes, null, DataProtectionScope.CurrentUser);

        using RegistryKey key = Registry.CurrentUser.CreateSubKey(keyPath);
        key.SetValue(valueName, encryptedBytes, RegistryValueKind.Binary);
    }

    /// <summary>
    /// Posts JSON with licenseKey and machineId and returns true on any 2xx status; it neither
    /// saves the token nor changes IsLicensed.
    /// </summary>
    public static async Task<bool> TryActivateOnlineAsync(string licenseKey)
    {
        // Called outside the try, so registry errors reach the caller.
        string machineId = GetMachineId();
        var payload = new { licenseKey, machineId };

        try
        {
            using var request = new HttpRequestMessage(HttpMethod.Post, ActivationUrl);
            request.Content = JsonContent.Create(payload);

            request.Headers.Add("x-functions-key", FunctionKey);

            HttpResponseMessage response = await httpClient.SendAsync(request);
            return response.IsSuccessStatusCode;
        }
        catch (HttpRequestException)
        {
            // Only HttpRequestException shows this message; other exceptions, such as a timeout's
            // TaskCanceledException, propagate.
            MessageBox.Show(MessageTexts.LicenseOnlineCheck_Text, MessageTexts.LicenseOnlineCheck_Title, MessageBoxButton.OK, MessageBoxImage.Error);
            return false;
        }
    }

    /// <summary>
    /// Returns a per-user installation id, generating and storing a GUID the first time or whenever
    /// the stored value is empty, and reusing it afterwards.
    /// </summary>
    private static string GetMachineId()
    {
        using RegistryKey key = Registry.CurrentUser.OpenSubKey(keyPath, true) ?? Registry.CurrentUser.CreateSubKey(keyPath);

        if (key.GetValue(machineIdValueName) is string existingId && !string.IsNullOrEmpty(existingId))
            return existingId;

        string newId = Guid.NewGuid().ToString();
        key.SetValue(machineIdValueName, newId, RegistryValueKind.String);
        return newId;
    }
}
