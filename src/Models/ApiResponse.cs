/*
 * Wraps a downloaded list, since the API answers with its rows under a data key.
 */
using System.Collections.Generic;

namespace CalveTec.Models
{
    public class ApiResponse<T>
    {
        public List<T> data { get; set; }
    }
}
