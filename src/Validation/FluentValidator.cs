/*
 * Adapts a FluentValidation validator to WPF's INotifyDataErrorInfo. Each Validate call replaces
 * the stored failures with the new result and updates HasErrors. It then raises ErrorsChanged for
 * every property that had or now has a failure, so bindings whose errors were cleared refresh too.
 */
using FluentValidation;
using FluentValidation.Results;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows;

namespace ch.iterate.mountainduck.windows.Validation
{
	public class FluentValidator<T> : AbstractValidator<T>, INotifyDataErrorInfo
	{
        public event EventHandler<DataErrorsChangedEventArgs> ErrorsChanged;

		public bool HasErrors => hasErrors;

		protected List<ValidationFailure> Errors { get; } = new List<ValidationFailure>();

		protected ILookup<string, string> ErrorLookup => Errors.ToLookup(x => x.PropertyName, x => x.ErrorMessage);

		public IEnumerable GetErrors(string propertyName)
		{
			// A null or blank name returns every message. An unknown name returns an empty
			// sequence from the lookup, which is rebuilt from Errors on each call.
			return string.IsNullOrWhiteSpace(propertyName) ? Errors.Select(x => x.ErrorMessage) : (IEnumerable)ErrorLookup[propertyName];
		}

		public override ValidationResult Validate(ValidationContext<T> context)
		{
			var result = base.Validate(context);
			hasErrors = !result.IsValid;

			var previous = new List<ValidationFailure>(Errors);
			Errors.Clear();
			Errors.AddRange(result.Errors);

			foreach (var propertyName in previous.Concat(Errors).Select(x => x.PropertyName).Distinct())
				RaiseErrorsChanged(propertyName);

			return result;
		}

		protected virtual void OnErrorsChanged(DataErrorsChangedEventArgs e)
		{
			ErrorsChanged?.Invoke(this, e);
		}

		private void RaiseErrorsChanged(string propertyName)
		{
			OnErrorsChanged(new DataErrorsChangedEventArgs(propertyName));
		}

		private bool hasErrors;
	}
}
