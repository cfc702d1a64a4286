/*
 * These tests cover the service helpers: Logger output in each debug mode, Parameter URL building,
 * PercentHttp's error and success checks against a local HttpListener, ImageManager's disk cache
 * under a temporary persistentDataPath, the country code taken from the UI culture, and
 * Util.GetRandomBool. Every test that changes a static (Logger.isDebugMode, PercentHttp.HOST,
 * Application.persistentDataPath, CultureInfo.CurrentUICulture) restores it in a finally block.
 * This matters because the assembly runs its tests one at a time against shared statics.
 */
using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Boomlagoon.JSON;
using UnityEngine;
using Xunit;

public class ServiceHelperTests
{
    [Fact]
    public void LoggerPrintsInfoInDebugModeOnlyAndErrorsAlways()
    {
        // Info lines carry " I : " and errors get "Error: " plus " E : "; carriage returns are
        // stripped so the check holds under either newline style.
        Assert.Equal("[PERCENT] I : hit\nError: [PERCENT] E : miss\n", Log.Of(() => { Logger.info("hit"); Logger.error("miss"); }).Replace("\r", ""));
        Logger.isDebugMode = false;
        try
        {
            Assert.Equal("Error: [PERCENT] E : miss\n", Log.Of(() => { Logger.info("hit"); Logger.error("miss"); }).Replace("\r", ""));
        }
        finally
        {
            Logger.isDebugMode = true;
        }
    }

    [Fact]
    public void ParameterJoinsFirstKeyWithQuestionMarkAndLaterWithAmpersand()
    {
        var parameter = new Parameter(PercentHttp.resolve(PercentHttp.POST_REQ_GET_MARKETING_DATA));
        parameter.addParamater(PercentHttp.REQ_PARAM_GAME_ID, 3);
        parameter.addParamater(PercentHttp.REQ_PARAM_OS, "ios");
        // The first key is joined with "?" and later ones with "&", and the int 3 is written as
        // "3".
        Assert.Equal(PercentHttp.HOST + "/get_marketing_data?id=3&os=ios", parameter.getURL());
    }

    [Fact]
    public void PercentHttpJudgesRepliesOfAServerOnThisMachine()
    {
        // Binding port 0 lets the system pick a free port; the probe is stopped at once so
        // HttpListener can take that port.
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        var listener = new HttpListener();
        listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        listener.Start();
        var server = new Thread(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // Stop makes GetContext throw HttpListenerException, which ends the thread so that
                // Join returns.
                try { context = listener.GetContext(); } catch (HttpListenerException) { return; }
                string path = context.Request.Url.AbsolutePath;
                // There are three replies: the marketing path returns success true, the click path
                // returns JSON with no success field, and every other path returns an empty
                // object; only /missing gets status 404.
                string body = path == "/get_marketing_data" ? "{\"success\": true}" : path == "/post_cross_click" ? "{\"count\": 1}" : "{}";
                context.Response.StatusCode = path == "/missing" ? 404 : 200;
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        });
        server.Start();
        string host = PercentHttp.HOST;
        // Sends every resolved path to the local server; the old host comes back in finally.
        PercentHttp.HOST = "http://127.0.0.1:" + port;
        try
        {
            var success = new WWW(PercentHttp.resolve(PercentHttp.POST_REQ_GET_MARKETING_DATA));
            Assert.False(PercentHttp.isRequestError(success));
            Assert.True(PercentHttp.isRequestSuccess(JSONObject.Parse(success.text)));

            var withoutSuccess = new WWW(PercentHttp.resolve(PercentHttp.POST_REQ_CLICK));
            Assert.False(PercentHttp.isRequestError(withoutSuccess));
            // A 200 reply is not an error, but without a true success field isRequestSuccess gives
            // false.
            Assert.False(PercentHttp.isRequestSuccess(JSONObject.Parse(withoutSuccess.text)));

            Assert.True(PercentHttp.isRequestError(new WWW(PercentHttp.resolve("/missing"))));
        }
        finally
        {
            PercentHttp.HOST = host;
            listener.Stop();
            server.Join();
        }
        // nothing listens on the port any more: the request fails
        Assert.True(PercentHttp.isRequestError(new WWW("http://127.0.0.1:" + port + "/get_marketing_data")));
    }

    [Fact]
    public void ImageCacheSavesFindsAndLoadsAPictureAndLogsWhatIsMissing()
    {
        string dataPath = Application.persistentDataPath;
        // A random temp folder keeps this test's cache files apart, and the folder is deleted
        // whole at the end.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        try
        {
            var texture = new Texture2D(3, 2, TextureFormat.ARGB32, false);
            texture.SetPixel(0, 0, new Color(1, 0, 0, 1));
            texture.SetPixel(2, 1, new Color(0, 0, 1, 0.2f));
            var images = new ImageManager();
            // Stored under the key prefixes plus id 7, together with the source URL that
            // isCacheExist compares against.
            images.saveTexture(ImageManager.PREF_GAME_ICON_IMG_URL + 7, ImageManager.PREF_GAME_ICON_IMG_FILE_NAME + 7, texture, "http://img/7");

            Assert.True(images.isCacheExist(7, "http://img/7"));
            // A hit needs both the same id and the same URL; changing either one, or using the
            // title key pair, gives false.
            Assert.False(images.isCacheExist(7, "http://img/8"));
            Assert.False(images.isCacheExist(8, "http://img/7"));
            Assert.False(images.isCacheExist(ImageManager.PREF_MAIN_TITLE_URL, ImageManager.PREF_MAIN_TITLE_FILE_NAME, "http://img/7"));

            Texture2D loaded = new ImageManager().loadTextureFromCache(ImageManager.PREF_GAME_ICON_IMG_FILE_NAME + 7);
            Assert.Equal(3, loaded.width);
            Assert.Equal(2, loaded.height);
            Assert.Equal(new Color(1, 0, 0, 1), loaded.GetPixel(0, 0));
            // An alpha of 0.2 is stored as the byte 51 of 255, so the loaded value is compared to
            // three decimals.
            Assert.Equal(51f / 255f, loaded.GetPixel(2, 1).a, 3);

            Texture2D missing = null;
            // There is no entry for the title key, so loading logs an error and returns null.
            Assert.Contains("Error: [PERCENT] E : There is no cached file.", Log.Of(() => missing = images.loadTextureFromCache(ImageManager.PREF_MAIN_TITLE_FILE_NAME)));
            Assert.Null(missing);

            // Deleting only the files leaves the stored entries, which exercises the case where an
            // entry exists without its file; isCacheExist then gives false too.
            foreach (string file in Directory.GetFiles(Path.Combine(Application.persistentDataPath, "cache")))
            {
                File.Delete(file);
            }
            Texture2D deleted = null;
            Assert.Contains("There is no actual cached file", Log.Of(() => deleted = images.loadTextureFromCache(ImageManager.PREF_GAME_ICON_IMG_FILE_NAME + 7)));
            Assert.Null(deleted);
            Assert.False(images.isCacheExist(7, "http://img/7"));
            Assert.Null(images.loadPNG(Path.Combine(Application.persistentDataPath, "none.png")));
        }
        finally
        {
            Directory.Delete(Application.persistentDataPath, true);
            Application.persistentDataPath = dataPath;
        }
    }

    [Fact]
    public void CountryCodeFollowsTheLanguageOfTheMachine()
    {
        CultureInfo culture = CultureInfo.CurrentUICulture;
        try
        {
            CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
            Assert.Equal("DE", ISOCountryCodeMapper.Get2LetterISOCodeFromSystemLanguage());
            CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
            // The invariant culture names no country, and the mapper answers "PN" for it.
            Assert.Equal("PN", ISOCountryCodeMapper.Get2LetterISOCodeFromSystemLanguage());
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
    }

    [Fact]
    public void RandomBoolIsTrueAboutHalfTheTime()
    {
        int trueCount = 0;
        for (int i = 0; i < 2000; i++)
        {
            if (Util.GetRandomBool())
            {
                trueCount++;
            }
        }
        // Two thousand draws should give about 1000 trues; the range of 850 to 1150 allows for
        // chance.
        Assert.InRange(trueCount, 850, 1150);
    }
}
