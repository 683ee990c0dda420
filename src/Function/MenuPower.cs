/*
 * Maps numeric type codes to fixed names, and checks whether a user holds a permission either
 * through their job or directly.
 */
using Dictionary = Components.Dictionary;

namespace Components.Function
{
    public class MenuPower:DataEntryBase<MenuPower>
    {
        public static string ConverType(int type)
        {
            string result = string.Empty;
            // Codes 0, 1 and 2 map to three fixed names. Any other value yields null, never the
            // empty string assigned above.
            switch (type)
            {
                case 0:
                    result = "REBATE_COST_BRANCH";
                    break;
                case 1:
                    result = "ADMIN";
                    break;
                case 2:
                    result = "CUSTOMER";
                    break;
                default:
                    result = null;
                    break;
            }
            return result;
        }

        public static bool User_Able(string userno, string propower)
        {
            // An entry found by either lookup grants access, so a job-level grant is enough even
            // without a user-level one.
            if (Dictionary.Job_Power.SelectByJobPower_UserNo(propower, userno) != null
                || Dictionary.User_Power.SelectByEmpnoProgPower(userno, propower) != null)
                return true;
            else
                return false;
        }
    }
}
