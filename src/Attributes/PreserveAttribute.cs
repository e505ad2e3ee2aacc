/*
 * Declares an empty marker attribute, applied to the request, response and event-data classes.
 */
using System;

namespace Sellerix.Protocol.Photon.Attributes;

internal class PreserveAttribute : Attribute
{
}
