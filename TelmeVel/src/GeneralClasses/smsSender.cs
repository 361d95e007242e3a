/*
 * Declares a class whose only member is an empty constructor.
 */
namespace TelmeVel.GeneralClasses
{
    public class smsSender
    {
        public smsSender()
        {

        }
    }
}
