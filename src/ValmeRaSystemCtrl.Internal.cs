namespace TelriVex
{
    internal partial class ValmeRaSystemCtrl
    {
    }
}
