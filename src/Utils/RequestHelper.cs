/*
 * Sends a chat id and text as JSON to the local /sendFile endpoint and prints the reply body.
 */
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace TelegramBotPikbest.Utils
{
    class RequestHelper
    {
        public static async Task Post(string chatId, string text)
        {
            using (var client = new HttpClient())
            {
                string jsonData = "{\"chatId\": \""+chatId+"\", \"content\": \""+text+"\"}";
                client.BaseAddress = new Uri("http://localhost:1234");
                var content = new StringContent(jsonData, Encoding.UTF8 , "application/json");
                // The reply is printed whatever its status code, since a failed status does not
                // throw here.
                var result = await client.PostAsync("/sendFile", content);
                string resultContent = await result.Content.ReadAsStringAsync();
                Console.WriteLine(resultContent);
            }
        }
    }
}
