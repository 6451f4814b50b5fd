/*
 * What every catalogue controller offers: the versioned file name and path it belongs in, and a
 * new list of its known errors. Program writes that list to FilePath.
 */
using System.Collections.Generic;

namespace SBO.KnownError
{
    public interface IKnownErrorController
    {
        string Version { get; }
        string FileName { get; }
        string FilePath { get; }

        List<Model.KnownError> CreateKnownErrors();
    }
}
