namespace zkemkeeper
{
    using System.Runtime.InteropServices;

    [ComImport, Guid("102F4206-E43D-4FC9-BAB0-331CFFE4D25B"), CoClass(typeof(CZKEMClass))]
    public interface CZKEM : IZKEM, _IZKEMEvents_Event
    {
    }
}
