#!/bin/bash
# Builds ObbeNo and runs its tests beside the SMTP server that the email tests send to.
cd "$(dirname "$0")"
/usr/bin/python3 -m aiosmtpd -n -l localhost:2525 > /dev/null &
trap 'kill $!' EXIT
dotnet test tests
