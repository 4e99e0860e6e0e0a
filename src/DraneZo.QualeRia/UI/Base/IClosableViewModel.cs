/*
 * A view model raises CloseRequest to ask whatever listens to close it.
 */
using System;

namespace DraneZo.QualeRia.UI.Base;

public interface IClosableViewModel
{
    event Action CloseRequest;
}
