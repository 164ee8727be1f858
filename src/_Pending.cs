// TEMPORARY shells, replaced by the real screens as they come in.
using Android.App;
using Android.OS;
namespace com.mibevo.skbh
{
}
