using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Web;

/// <summary>
/// A browser as far as the tests need one: keeps cookies, reads a page's hidden fields and
/// posts the form back with them, and sends a page's client callbacks.
/// </summary>
public class Browser
{
    readonly HttpClient client;
    public string Url { get; private set; }
    public string Html { get; private set; }

    public Browser()
    {
        var handler = new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = true };
        client = new HttpClient(handler) { BaseAddress = new Uri(SiteFixture.BaseUrl), Timeout = TimeSpan.FromMinutes(5) };
        client.DefaultRequestHeaders.Add("User-Agent", "Mozilla/5.0 (X11; Linux x86_64) AppleWebKit/537.36 (KHTML, like Gecko) Chrome/120.0 Safari/537.36");
    }

    public string Get(string path)
    {
        return Read(client.GetAsync(path).Result);
    }

    /// <summary>Posts the current page's form back with its hidden fields and the given values.</summary>
    public string PostBack(IDictionary<string, string> fields)
    {
        var form = HiddenFields();
        foreach (var field in fields)
            form[field.Key] = field.Value;
        return Read(client.PostAsync(FormAction(), new FormUrlEncodedContent(form)).Result);
    }

    /// <summary>Posts the current page's form back as multipart/form-data, with one file.</summary>
    public string PostFile(IDictionary<string, string> fields, string fileField, string fileName, byte[] content)
    {
        var form = HiddenFields();
        foreach (var field in fields)
            form[field.Key] = field.Value;
        var body = new MultipartFormDataContent();
        foreach (var field in form)
            body.Add(new StringContent(field.Value), field.Key);
        body.Add(new ByteArrayContent(content), fileField, fileName);
        return Read(client.PostAsync(FormAction(), body).Result);
    }

    /// <summary>Sends a client callback to the current page, as WebForm_DoCallback does.</summary>
    public string Callback(string target, string argument)
    {
        var form = HiddenFields();
        form["__CALLBACKID"] = target;
        form["__CALLBACKPARAM"] = argument;
        var response = client.PostAsync(FormAction(), new FormUrlEncodedContent(form)).Result;
        string text = response.Content.ReadAsStringAsync().Result;
        // The answer is the handler's result behind a prefix that tells success.
        return Regex.Replace(text, @"^(s|\d+\|)", "");
    }

    Dictionary<string, string> HiddenFields()
    {
        var fields = new Dictionary<string, string>();
        foreach (Match input in Regex.Matches(Html, "<input[^>]*type=\"hidden\"[^>]*>"))
        {
            var name = Regex.Match(input.Value, "name=\"([^\"]*)\"");
            var value = Regex.Match(input.Value, "value=\"([^\"]*)\"");
            if (name.Success)
                fields[name.Groups[1].Value] = HttpUtility.HtmlDecode(value.Success ? value.Groups[1].Value : "");
        }
        return fields;
    }

    string FormAction()
    {
        var action = Regex.Match(Html, "<form[^>]*action=\"([^\"]*)\"");
        return new Uri(new Uri(Url), HttpUtility.HtmlDecode(action.Groups[1].Value)).ToString();
    }

    string Read(HttpResponseMessage response)
    {
        Url = response.RequestMessage.RequestUri.ToString();
        Html = response.Content.ReadAsStringAsync().Result;
        return Html;
    }
}
