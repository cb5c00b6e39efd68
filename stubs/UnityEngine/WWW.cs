// Stand-in for the game engine's web request: a plain replacement, not the engine itself. It does
// real HTTP in the background; the game polls isDone once a frame.
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient();
        readonly Task request;

        public WWW(string url)
        {
            request = Fetch(new HttpRequestMessage(HttpMethod.Get, url));
        }

        public bool isDone
        {
            get { return request.IsCompleted; }
        }

        public string error { get; private set; }
        public byte[] bytes { get; private set; }

        public string text
        {
            get { return bytes == null ? string.Empty : Encoding.UTF8.GetString(bytes); }
        }

        async Task Fetch(HttpRequestMessage message)
        {
            try
            {
                using (HttpResponseMessage response = await client.SendAsync(message))
                {
                    bytes = await response.Content.ReadAsByteArrayAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (System.Exception e)
            {
                error = e.Message;
            }
        }
    }
}
