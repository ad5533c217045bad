/*
 * Carries the user name and password posted by a login form; the password is marked with the
 * password data type.
 */
using System.ComponentModel.DataAnnotations;

namespace DuoStationSupport.Models
{
    public class LoginViewModel : BaseViewModel
    {
        public string UserName { get; set; }
        [DataType(DataType.Password)]
        public string Password { get; set; }
    }
}
