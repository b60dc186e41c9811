/*
 * Growable list of users exposed through IUserList, with add, count, indexed read and array
 * export.
 */
namespace Elnerex.Denali.Client
{
    using Elnerex.Denali.Client.Management;
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Security;
    using System.Security.Permissions;

    [ClassInterface(ClassInterfaceType.None), Guid("E1A521BF-0009-469F-8B51-F5C2BC438E6F")]
    public class UserList : IUserList
    {
        private List<IUser> _users;

        public UserList()
        {
            this._users = new List<IUser>();
        }

        public UserList(User[] users)
        {
            // A User[] is accepted as IEnumerable<IUser> through array covariance, and its
            // elements are copied into the list.
            this._users = new List<IUser>(users);
        }

        public void Add(IUser user)
        {
            this._users.Add(user);
        }

        public IUser[] GetArray()
        {
            // Snapshot copy; edits to the returned array don't reach the list.
            return this._users.ToArray();
        }

        public IUser GetAt(int index)
        {
            // Past the end gives null rather than throwing.
            if (index < this._users.Count)
            {
                return this._users[index];
            }
            return null;
        }

        public int GetCount()
        {
            return this._users.Count;
        }
    }
}
