namespace JALRERIX.Infrastructure
{
    /// <summary>
    /// 图片保存格式：BMP JPEG
    /// </summary>
    public enum SavedImageFormat
    {
        Bmp,
        Jpeg,
    }
}
