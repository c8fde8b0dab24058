using System;
using PrineNex.Utils;
using Xamarin.Essentials;

[assembly: Xamarin.Forms.Dependency(typeof(PrineNex.Services.PathService))]

namespace PrineNex.Services
{
    /// <summary>Picks an image on the device for the caller.</summary>
    public interface IPath
    {
        /// <summary>
        /// Reports [ImageType.ImageFile, stream, MIME type, file name] on the callback; nothing
        /// when the user picks nothing.
        /// </summary>
        void GetPath(Callbacks callback);
    }

    /// <summary>The photo picker, through the device's media picker.</summary>
    [Serializable]
    public class PathService : IPath
    {
        public void GetPath(Callbacks callback)
        {
            MediaPicker.PickPhotoAsync().ContinueWith(picked =>
            {
                FileResult file = picked.Result;
                if (file != null)
                {
                    callback.@event.Trigger(new object[] { ImageType.ImageFile, file.OpenReadAsync().Result, file.ContentType, file.FileName });
                }
            });
        }
    }
}
