/*
 * Extends IJSRuntime to pass a file name and Base64-encoded bytes to the JavaScript function
 * saveAsFile.
 */
using Microsoft.JSInterop;

namespace musique.Modeles
{
    public static class FileUtil
    {
        public static ValueTask SaveAs(this IJSRuntime js, string filename, byte[] data)
            => js.InvokeVoidAsync("saveAsFile", filename, Convert.ToBase64String(data));
    }
}
