/*
 * One known error as written to a catalogue file: its id, the causes (texts of an error message)
 * that identify it and the solutions offered for it, in the order they were added.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SBO.KnownError.Model
{
    [DataContract]
    public class KnownError
    {
        /// <summary>
        /// A string rather than a Guid, since some catalogue ids are not valid GUIDs.
        /// </summary>
        [DataMember(Name = "id")]
        public string Id { get; set; }

        [DataMember(Name = "causes")]
        public List<Cause> Causes { get; set; }

        [DataMember(Name = "solutions")]
        public List<Solution> Solutions { get; set; }

        public KnownError(string id) : this(id, new List<Cause>(), new List<Solution>())
        {
        }

        public KnownError(string id, List<Cause> causes, List<Solution> solutions)
        {
            Id = id;
            Causes = causes;
            Solutions = solutions;
        }

        public void AddCause(Cause cause)
        {
            Causes.Add(cause);
        }

        public void AddSolution(Solution solution)
        {
            Solutions.Add(solution);
        }
    }
}
