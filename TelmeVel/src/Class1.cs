/*
 * Declares an empty public class whose constructor does nothing.
 */
namespace TelmeVel
{
    public class Class1
    {
        public Class1()
        {

        }
    }
}
