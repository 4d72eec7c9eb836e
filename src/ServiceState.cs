/*
 * Two states telling whether the service is running or not.
 */
namespace MarutiSandeshaVaahaka
{
   public enum ServiceState
   {
       NotRunning,
       Running
   }
}
