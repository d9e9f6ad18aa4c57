/*
 * Combines several IInputValidator instances into one: fluent methods such as NotEmpty or
 * IsHexadecimal append a validator to the Validators list and return the same instance so calls
 * can be chained, IsValid passes only when every listed validator accepts the input, and GetGuides
 * gathers the guide messages of all of them. Each validator type is added at most once, except
 * CharValidator, which is kept per distinct character; the two range methods update an existing
 * validator's bounds instead of adding a second one.
 */
using System.Collections.Generic;
using System.Linq;
using Braroren.Security.TwinLoad.Localization;

namespace Braroren.Security.TwinLoad.Modules.DeviceViewFinder.Devices.Common.Validators
{
    public class InputManagerValidator : IInputValidator
    {
        /// <summary>
        /// Public and settable, so it may be replaced or set to null; AddValidator, GetGuides and
        /// IsValid each check for null rather than rely on the list made by the constructor.
        /// </summary>
        public List<IInputValidator> Validators { get; set; }

        #region Constructor of the class InputManagerValidator

        /// <summary>
        /// Initializes a new instance of the <see cref="InputManagerValidator"/>class.
        /// </summary>
        public InputManagerValidator()
        {
            this.Validators = new List<IInputValidator>();
        }
        #endregion

        #region Public methods to add a validator in InputManagerValidator

        public InputManagerValidator MinMaxValue(int minValue, int maxValue)
        {
            // OfType also finds a range validator added directly to Validators; calling
            // MinMaxValue(0, 10) then MinMaxValue(5, 20) leaves one validator with bounds 5 to 20.
            MinMaxValueValidator existingValidator = this.Validators.OfType<MinMaxValueValidator>().FirstOrDefault();
            if (existingValidator != null)
            {
                existingValidator.MinValue = minValue;
                existingValidator.MaxValue = maxValue;
            }
            else
            {
                this.AddValidator(new MinMaxValueValidator(minValue, maxValue));
            }

            return this;
        }

        public InputManagerValidator MinMaxHexadecimalValue(int minValue, int maxValue)
        {
            MinMaxHexadecimalValueValidator existingValidator = this.Validators.OfType<MinMaxHexadecimalValueValidator>().FirstOrDefault();
            if (existingValidator != null)
            {
                existingValidator.MinValue = minValue;
                existingValidator.MaxValue = maxValue;
            }
            else
            {
                this.AddValidator(new MinMaxHexadecimalValueValidator(minValue, maxValue));
            }

            return this;
        }
        

        public InputManagerValidator NotEmpty()
        {
            // The existence check keeps the list free of duplicates, so a repeated call in a chain
            // does nothing and its guide message appears only once.
            if (this.Validators.OfType<NotEmptyValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new NotEmptyValidator());
            }

            return this;
        }
        public InputManagerValidator IsPhoneNumber()
        {
            if (this.Validators.OfType<PhoneNumberValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new PhoneNumberValidator());
            }

            return this;
        }
        public InputManagerValidator IsIp()
        {
            if (this.Validators.OfType<NetworkAddressValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new NetworkAddressValidator());
            }

            return this;
        }
        public InputManagerValidator IsNumeric()
        {
            if (this.Validators.OfType<NumericValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new NumericValidator());
            }

            return this;
        }
        public InputManagerValidator IsHexadecimal()
        {
            if (this.Validators.OfType<HexadecimalValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new HexadecimalValidator());
            }

            return this;
        }
        public InputManagerValidator ForbiddenChar(char forbiddenChar)
        {
            // Duplicates are judged by character: ForbiddenChar(';').ForbiddenChar(',') keeps two
            // validators, while calling ForbiddenChar(';') twice keeps one.
            if (this.Validators.OfType<CharValidator>().FirstOrDefault(x=>x.ForbiddenChar == forbiddenChar) == null)
            {
                this.AddValidator(new CharValidator(forbiddenChar));
            }

            return this;
        }

        /// <summary>
        /// Validators ensemble, plus spécifiques
        /// </summary>
        public InputManagerValidator SetContactId()
        {
            if (this.Validators.OfType<ContactIdValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new ContactIdValidator());
            }

            return this;
        }
        public InputManagerValidator SetRingbellsNumberBeforeRTCPickupValidator()
        {
            if (this.Validators.OfType<RingbellsNumberBeforeRTCPickupValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new RingbellsNumberBeforeRTCPickupValidator());
            }

            return this;
        }
        public InputManagerValidator SetRingbellsNumberDoubleCallValidator()
        {
            if (this.Validators.OfType<RingbellsNumberDoubleCallValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new RingbellsNumberDoubleCallValidator());
            }

            return this;
        }

        public InputManagerValidator SetLength(int length)
        {
            // Unlike the range methods, an existing LengthValidator is not updated: SetLength(4)
            // followed by SetLength(6) still checks for length 4.
            if (this.Validators.OfType<LengthValidator>().FirstOrDefault() == null)
            {
                this.AddValidator(new LengthValidator(length));
            }

            return this;
        }
        #endregion

        /// <summary>
        /// Every fluent method adds through here; being virtual, a subclass can intercept or filter
        /// what is added, and nothing is added while Validators is null.
        /// </summary>
        protected virtual void AddValidator(IInputValidator validator)
        {
            if (this.Validators != null)
            {
                this.Validators.Add(validator);
            }
        }

        #region IInputValidator Members

        public IList<string> GetGuides()
        {
            if (this.Validators == null)
            {
                return new List<string>();
            }

            // Guides come from every validator, whether or not it would reject a given input, in
            // the order the validators were added.
            return this.Validators.SelectMany(x => x.GetGuides()).ToList();
        }

        public bool IsValid(string inputValue)
        {
            // All returns true for an empty list and stops at the first rejecting validator, so
            // order matters: with NotEmpty added before IsNumeric, null input is rejected by
            // NotEmpty and never reaches the regex check, which would throw on null.
            return this.Validators == null ? true : this.Validators.All(x => x.IsValid(inputValue));
        }

        #endregion
    }
}
