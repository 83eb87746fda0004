/*
 * Starts a Chrome session whose downloads land in the download folder under the working directory,
 * then logs it into pikbest.com by copying cookies from a JSON file. The returned driver belongs
 * to the caller, who must end it with DisposeChrome.
 */
using Newtonsoft.Json.Linq;
using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using System;
using System.IO;

namespace TelegramBotPikbest.Chrome
{
    class ChromeController
    {
        public ChromeDriver InitializationDriver(string cookiesFile)
        {
            ChromeOptions options = new ChromeOptions();
            options.AddArgument("window-size=750,450");
            // This must match the folder that Program watches, since Pikbest returns the first
            // file found there.
            options.AddUserProfilePreference("download.default_directory", Path.Combine(Environment.CurrentDirectory, "download"));
            options.AddUserProfilePreference("disable-popup-blocking", "true");
            ChromeDriver driver = new ChromeDriver(options);
            // A missing or broken cookies file quits the Chrome that was just started.
            try
            {
                string fileJson = File.ReadAllText(cookiesFile);
                JObject data = JObject.Parse(fileJson);
                JArray cookies = JArray.Parse(data["cookies"].ToString());
                // Selenium only accepts cookies for the domain currently loaded, so the site is
                // opened before any cookie is added.
                driver.Url = "https://pikbest.com/";
                foreach (JToken child in cookies)
                {
                    JObject childData = (JObject)child;
                    driver.Manage().Cookies.AddCookie(new Cookie(childData["name"].ToString(), childData["value"].ToString(), childData["path"].ToString()));

                }
            }
            catch
            {
                DisposeChrome(driver);
                throw;
            }

            return driver;
        }

        public void DisposeChrome(ChromeDriver driver)
        {
            driver.Close();
            driver.Quit();
        }
    }
}
