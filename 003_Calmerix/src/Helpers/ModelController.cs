using System;
using System.ComponentModel;

namespace Calmerix.Helpers
{
    /// <summary>
    /// The catalogue model of a controller, as a controller holds it: the model's code and its
    /// name.
    /// </summary>
    [Serializable]
    public class ModelController
    {
        public string Name { get; set; }

        public string Model { get; set; }

        public override string ToString()
        {
            return Model;
        }
    }
}
