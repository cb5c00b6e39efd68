// Stand-in for the game engine's web request: a plain replacement, not the engine itself. It does
// real HTTP in the background; the game polls isDone once a frame.
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Sends a GET, or a form POST, from the constructor on one shared HttpClient; isDone turns
    /// true once the body or an error is stored.
    /// </summary>
    public class WWW : System.IDisposable
    {
        static readonly HttpClient client = new HttpClient();
        readonly HttpRequestMessage message;
        readonly Task request;

        public WWW(string url)
        {
            message = new HttpRequestMessage(HttpMethod.Get, url);
            request = Fetch(message);
        }

        public WWW(string url, WWWForm form)
        {
            message = new HttpRequestMessage(HttpMethod.Post, url) { Content = form.content };
            request = Fetch(message);
        }

        // Releases the request and what it sent; what was received stays readable.
        public void Dispose()
        {
            message.Dispose();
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

        public Texture2D texture
        {
            // Non-PNG bytes give a 0 by 0 texture here; the engine gives a small question-mark
            // image.
            get { return Texture2D.FromBytes(bytes); }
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

namespace UnityEngine
{
    // The fields of a multipart form post.
    public class WWWForm
    {
        internal readonly MultipartFormDataContent content = new MultipartFormDataContent();

        public void AddField(string fieldName, string value)
        {
            content.Add(new StringContent(value), fieldName);
        }

        public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
        {
            ByteArrayContent part = new ByteArrayContent(contents);
            part.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(mimeType);
            content.Add(part, fieldName, fileName);
        }
    }
}
